// Stand-in for the maker's TGMTcs library (not to be had): written from its callers in this repo.
using Microsoft.Win32;

namespace TGMTcs
{
    /// <summary>
    /// Holds the application's key under HKEY_CURRENT_USER\Software.
    /// </summary>
    public class TGMTregistry
    {
        static TGMTregistry m_instance = null;
        RegistryKey m_key;

        public static TGMTregistry GetInstance()
        {
            if (m_instance == null)
                m_instance = new TGMTregistry();
            return m_instance;
        }

        public void Init(string appName)
        {
            m_key = Registry.CurrentUser.CreateSubKey(@"Software\" + appName);
        }
    }
}
