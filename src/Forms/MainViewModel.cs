/*
 * Empty view model holding only a parameterless constructor.
 */
namespace WelvaVia.Forms
{
	public class MainViewModel
	{
		public MainViewModel()
		{
		}
	}
}
