/*
 * Provides one shared Settings instance, created the first time Value is read.
 */
namespace LzmaAlone.Properties
{
	public class Settings
	{
		private static Settings m_Value;
		
		private static object m_SyncObject = new object();
		
		public Settings()
		{
		}
		
		public static Settings Value
		{
			get
			{
				if (m_Value == null)
				{
					System.Threading.Monitor.Enter(m_SyncObject);
					try
					{
						// Checked again under the lock so that two threads which both saw null
						// create only one instance.
						if (m_Value == null)
						{
							m_Value	= new Settings();
						}
					}
					finally
					{
						System.Threading.Monitor.Exit(m_SyncObject);
					}
				}
				return m_Value;
			}
		}
	}
}
