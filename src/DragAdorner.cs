using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace WelvaVia
{
    /// <summary>
    /// ドラッグ中の項目の半透明の影（フラグ行の並べ替え用）
    /// A see-through copy of the dragged element drawn in the adorner layer of the owner (the
    /// flag list). LeftOffset/TopOffset take the cursor position relative to the owner's top-left
    /// corner; the copy is drawn so that the point where the element was grabbed stays under the
    /// cursor.
    /// </summary>
    public class DragAdorner : Adorner
    {
        private readonly UIElement _ghost;
        private readonly double _grabX;
        private readonly double _grabY;
        private double _leftOffset;
        private double _topOffset;

        /// <param name="owner">the element whose adorner layer shows the copy</param>
        /// <param name="adornElement">the element being dragged</param>
        /// <param name="opacity">opacity of the copy (0..1)</param>
        /// <param name="dragPos">the grab point inside adornElement</param>
        public DragAdorner(UIElement owner, UIElement adornElement, double opacity, Point dragPos)
            : base(owner)
        {
            Rect bounds = VisualTreeHelper.GetDescendantBounds(adornElement);
            FrameworkElement fe = adornElement as FrameworkElement;
            double width = fe != null && fe.ActualWidth > 0 ? fe.ActualWidth : bounds.Width;
            double height = fe != null && fe.ActualHeight > 0 ? fe.ActualHeight : bounds.Height;

            _ghost = new Rectangle()
            {
                Width = width,
                Height = height,
                Fill = new VisualBrush(adornElement) { Opacity = opacity, Stretch = Stretch.None, AlignmentX = AlignmentX.Left, AlignmentY = AlignmentY.Top },
                IsHitTestVisible = false
            };
            _grabX = dragPos.X;
            _grabY = dragPos.Y;
            IsHitTestVisible = false;
            AddVisualChild(_ghost);
        }

        /// <summary>カーソルのX位置（ownerの左上基準）</summary>
        public double LeftOffset
        {
            get { return _leftOffset; }
            set
            {
                _leftOffset = value - _grabX;
                UpdatePosition();
            }
        }

        /// <summary>カーソルのY位置（ownerの左上基準）</summary>
        public double TopOffset
        {
            get { return _topOffset; }
            set
            {
                _topOffset = value - _grabY;
                UpdatePosition();
            }
        }

        private void UpdatePosition()
        {
            AdornerLayer layer = Parent as AdornerLayer;
            if (layer != null)
            {
                layer.Update(AdornedElement);
            }
        }

        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            GeneralTransformGroup group = new GeneralTransformGroup();
            group.Children.Add(base.GetDesiredTransform(transform));
            group.Children.Add(new TranslateTransform(_leftOffset, _topOffset));
            return group;
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return _ghost;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _ghost.Measure(constraint);
            return _ghost.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            _ghost.Arrange(new Rect(_ghost.DesiredSize));
            return finalSize;
        }
    }
}
