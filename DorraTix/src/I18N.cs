using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace DorraTix
{
	public class I18N
	{
        /// <summary>
        /// Shared by every caller and stays null until initialize runs, so getString must come
        /// after it.
        /// </summary>
        private static ResourceManager m_oRM;

        public static void initialize(string i_sResourceName, string i_sPath)
        {
            // Reads .resources files from the folder i_sPath; null selects the default resource
            // set type.
            m_oRM = ResourceManager.CreateFileBasedResourceManager(i_sResourceName, i_sPath, null);
        }

        public static String getString(string i_sMsgId)
        { 
            try
            {
                // Any error reaches the caller unchanged.
                return m_oRM.GetString(i_sMsgId);
            }
            catch{ throw; }
        }
    }//end class
}
