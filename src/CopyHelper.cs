using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace WelvaVia
{
    /// <summary>
    /// オブジェクトの深いコピー。呼び出し側はプログラム行・機能ブロック・項目などをコピーしてから
    /// コピーの方を書き換えるので、参照先まで新しいオブジェクトにする。
    /// コピーされるデータには WPF のブラシ（SelColor, SignalItem）や画像、変更通知のイベントが
    /// 含まれるため、BinaryFormatter ではなくフィールドを１つずつ複製する。
    /// <list type="bullet">
    /// <item>文字列・数値・列挙型などの不変な値はそのまま使う。</item>
    /// <item>配列・クラス・構造体はフィールドごとに複製する（同じオブジェクトを２か所から参照していれば、
    /// コピーでも１つのオブジェクトを共有し、循環参照もそのまま保つ）。</item>
    /// <item>イベント（デリゲート）はコピーしない。コピーには購読者がいない状態になる。</item>
    /// <item>ブラシなど凍結していない Freezable は複製し、凍結済みのものと画像 (ImageSource) は共有する。</item>
    /// <item>画面の部品 (DispatcherObject) や型情報などの複製できないものは参照を共有する。</item>
    /// </list>
    /// </summary>
    public static class CopyHelper
    {
        /// <summary>source の深いコピーを返す（null のときは null）。</summary>
        public static T DeepCopy<T>(T source)
        {
            if (source == null)
            {
                return source;
            }
            // Maps every copied reference object to its copy. Comparing by reference keeps objects
            // apart even when their Equals calls them equal, and lets a repeated or circular
            // reference reuse the copy already made.
            Dictionary<object, object> copied = new Dictionary<object, object>(ReferenceComparer.Instance);
            return (T)CopyObject(source, copied);
        }

        private static object CopyObject(object source, Dictionary<object, object> copied)
        {
            if (source == null)
            {
                return null;
            }

            Type type = source.GetType();
            if (IsImmutable(type))
            {
                return source;
            }

            object done;
            // Only reference types are looked up. Each boxed struct is a separate object, so a
            // match would never mean shared data.
            if (!type.IsValueType && copied.TryGetValue(source, out done))
            {
                return done;
            }

            if (source is Delegate)
            {
                // Event fields are copied as null, so the copy starts with no subscribers.
                return null;
            }

            Freezable freezable = source as Freezable;
            if (freezable != null)
            {
                // 凍結済みは変更できないので共有してよい。画像は中身を書き換えないので共有する。
                // 別スレッドのものは触れないので共有する。
                if (freezable.IsFrozen || source is ImageSource || !freezable.CheckAccess())
                {
                    return source;
                }
                Freezable clone = freezable.CloneCurrentValue();
                // Recorded so that a second reference to the same brush gets this same clone.
                copied[source] = clone;
                return clone;
            }

            // Freezable derives from DispatcherObject, so this check must stay after the Freezable
            // branch. Otherwise unfrozen brushes would be shared instead of cloned.
            if (ShareReference(source, type))
            {
                return source;
            }

            if (type.IsArray)
            {
                return CopyArray((Array)source, type, copied);
            }

            // 構造体・クラス: コンストラクタを通さずに作り、フィールドを１つずつ複製する
            object copy = FormatterServices.GetUninitializedObject(type);
            // No constructor runs, so field initializers are skipped too, and every field is
            // overwritten below. A struct copy is boxed here, so SetValue changes this box, and
            // the box is what gets returned.
            if (!type.IsValueType)
            {
                // Registered before its fields are copied, so a field that leads back to this
                // object finds the copy instead of recursing forever.
                copied[source] = copy;
            }
            // GetFields returns only the fields declared on one type, so each base class is walked
            // for its private fields. Object itself has none.
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in GetFields(t))
                {
                    object value = field.GetValue(source);
                    field.SetValue(copy, CopyObject(value, copied));
                }
            }
            return copy;
        }

        private static object CopyArray(Array source, Type type, Dictionary<object, object> copied)
        {
            Type elementType = type.GetElementType();
            // Rank and lower bounds are kept, so an array indexed from 1 stays indexed from 1.
            int[] lengths = new int[source.Rank];
            int[] lowerBounds = new int[source.Rank];
            for (int d = 0; d < source.Rank; d++)
            {
                lengths[d] = source.GetLength(d);
                lowerBounds[d] = source.GetLowerBound(d);
            }
            Array copy = Array.CreateInstance(elementType, lengths, lowerBounds);
            // Registered before the elements, so an element that refers back to the array gets the
            // copy.
            copied[source] = copy;

            if (source.Length == 0)
            {
                return copy;
            }
            // Elements that need no copying are copied in one block.
            if (IsImmutable(elementType))
            {
                Array.Copy(source, copy, source.Length);
                return copy;
            }

            // Start at the lower bound of every dimension.
            int[] index = new int[source.Rank];
            for (int d = 0; d < source.Rank; d++)
            {
                index[d] = lowerBounds[d];
            }
            for (int n = 0; n < source.Length; n++)
            {
                copy.SetValue(CopyObject(source.GetValue(index), copied), index);
                // 次の添字（最後の次元から進める）
                for (int d = source.Rank - 1; d >= 0; d--)
                {
                    // Works like an odometer: for a 2×3 array the order is [0,0], [0,1], [0,2],
                    // [1,0]. After the last element the index wraps back to the start, and the
                    // loop count stops before it is read.
                    index[d]++;
                    if (index[d] < lowerBounds[d] + lengths[d])
                    {
                        break;
                    }
                    index[d] = lowerBounds[d];
                }
            }
            return copy;
        }

        /// <summary>複製せずにそのまま使える値（中身を変更できない型）</summary>
        private static bool IsImmutable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type.IsPointer)
            {
                return true;
            }
            if (type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid))
            {
                return true;
            }
            if (typeof(Type).IsAssignableFrom(type))
            {
                return true;
            }
            // 作った後で中身が変わらないクラス
            if (type == typeof(Uri) || type == typeof(Version)
                || typeof(System.Globalization.CultureInfo).IsAssignableFrom(type)
                || typeof(System.Text.Encoding).IsAssignableFrom(type)
                || typeof(System.Text.RegularExpressions.Regex).IsAssignableFrom(type))
            {
                return true;
            }
            // 参照型のフィールドを持たない構造体（Thickness, Color など）は値のコピーで足りる
            if (type.IsValueType)
            {
                return IsPlainStruct(type);
            }
            return false;
        }

        private static readonly Dictionary<Type, bool> plainStructCache = new Dictionary<Type, bool>();
        private static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        private static bool IsPlainStruct(Type type)
        {
            lock (plainStructCache)
            {
                bool plain;
                // The nested call for a field type re-enters this lock on the same thread, which
                // Monitor allows.
                if (plainStructCache.TryGetValue(type, out plain))
                {
                    return plain;
                }
                // 自分自身を参照する構造体はないが、調べている間は plain とみなしておく
                plainStructCache[type] = true;
                plain = true;
                foreach (FieldInfo field in GetFields(type))
                {
                    Type ft = field.FieldType;
                    // Any reference-type field, string included, means the struct needs a
                    // field-by-field copy.
                    if (!(ft.IsPrimitive || ft.IsEnum || ft.IsPointer || (ft.IsValueType && IsPlainStruct(ft))))
                    {
                        plain = false;
                        break;
                    }
                }
                plainStructCache[type] = plain;
                return plain;
            }
        }

        /// <summary>その型で宣言されたインスタンスフィールド（基底クラスの分は含まない）</summary>
        private static FieldInfo[] GetFields(Type type)
        {
            // The caches are static and shared by every call, so reads and writes are locked.
            lock (fieldCache)
            {
                FieldInfo[] fields;
                if (!fieldCache.TryGetValue(type, out fields))
                {
                    fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public
                        | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                    fieldCache[type] = fields;
                }
                return fields;
            }
        }

        /// <summary>複製できない・すべきでないもの（参照を共有する）</summary>
        private static bool ShareReference(object source, Type type)
        {
            // 画面の部品やディスパッチャはスレッドに結び付いていて複製できない
            if (source is DispatcherObject)
            {
                // Covers visuals and other DependencyObjects. Freezables never reach this point.
                return true;
            }
            // 型情報・アセンブリ・スレッドなどの実行時の情報
            if (source is MemberInfo || source is Assembly || source is Module
                || source is System.Threading.Thread || source is System.Threading.WaitHandle
                || source is System.Runtime.InteropServices.SafeHandle)
            {
                return true;
            }
            // ストリームなど別の場所の資源を表すもの
            if (source is MarshalByRefObject)
            {
                // This includes streams.
                return true;
            }
            return false;
        }

        /// <summary>参照が同じかどうかで比べる（Equals を上書きしたクラスでも区別する）</summary>
        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                // Uses the object's identity hash rather than an overridden GetHashCode, to match
                // Equals above.
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
