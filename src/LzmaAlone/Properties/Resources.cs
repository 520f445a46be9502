/*
 * Lazily creates a ResourceManager for the "Resources" base name in this assembly, and holds a
 * culture value that callers may set.
 */
namespace LzmaAlone.Properties
{
	internal class Resources
	{
		private static System.Resources.ResourceManager _resMgr;
		private static System.Globalization.CultureInfo _resCulture;
		
		internal Resources()
		{
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (_resMgr == null)
				{
					_resMgr	= new System.Resources.ResourceManager("Resources", typeof(Resources).Assembly);
				}
				return _resMgr;
			}
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public static System.Globalization.CultureInfo Culture
		{
			get
			{
				// Stays null until assigned; nothing in this class reads it.
				return _resCulture;
			}
			set
			{
				_resCulture	= value;
			}
		}
	}
}
