using System.Globalization;
using System.Reflection;
using System.Resources;

namespace SYSLocalLibrary
{
    /// <summary>
    /// Reads the strings of one embedded resource set in the language asked for.
    /// </summary>
    public class ClassResourceManager
    {
        private readonly ResourceManager m_objResourceManager;

        public ClassResourceManager(string p_strBaseName, Assembly p_objAssembly)
        {
            m_objResourceManager = new ResourceManager(p_strBaseName, p_objAssembly);
        }

        /// <summary>
        /// The string named p_strName in the resources of the culture that p_strLanguage names;
        /// with no language, the default resources. Null when no resource has that name.
        /// </summary>
        public string GetString(string p_strName, string p_strLanguage)
        {
            CultureInfo culture = string.IsNullOrEmpty(p_strLanguage) ? CultureInfo.InvariantCulture : new CultureInfo(p_strLanguage);
            return m_objResourceManager.GetString(p_strName, culture);
        }
    }
}
