using System;
using System.IO;
using System.Reflection;

namespace SOLRINEX.Framework.Assemblies
{
    // <summary>
    // Information about the assembly
    // </summary>
    public class AssemblyInformation
    {
        /// <summary>
        /// Built lazily by EntryAssembly without a lock, so two threads may each build one; both
        /// describe the same entry assembly.
        /// </summary>
        private static AssemblyInformation s_EntryAssembly;
        private Assembly m_Assembly;

        /// <summary>
        /// Describes the assembly of the code that called this constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AssemblyInformation()
            : this(Assembly.GetCallingAssembly())
        {
        }

        /// <summary>
        /// A null assembly means the caller of this constructor, since GetCallingAssembly is taken
        /// here, not in a helper.
        /// </summary>
        public AssemblyInformation(Assembly asm)
        {
            if (asm == null)
            {
                m_Assembly = Assembly.GetCallingAssembly();
            }
            else
            {
                m_Assembly = asm;
            }
        }

        /// <summary>
        /// Assembly itself
        /// </summary>
        public Assembly Assembly
        {
            get { return m_Assembly; }
        }

        /// <summary>
        /// Name of the assembly
        /// </summary>
        public string Name
        {
            get { return GetName(m_Assembly); }
        }

        /// <summary>
        /// Assembly Version as string
        /// </summary>
        public string Version
        {
            // Returns an empty string rather than null when no version can be read.
            get
            {
                var ver = GetVersion(m_Assembly);
                if (ver != null)
                    return ver.ToString();
                return String.Empty;
            }
        }

        /// <summary>
        /// Title of the assembly
        /// </summary>
        public string Title
        {
            get { return GetTitle(m_Assembly); }
        }

        /// <summary>
        /// Description of the assembly
        /// </summary>
        public string Description
        {
            get { return GetDescription(m_Assembly); }
        }

        /// <summary>
        /// Product name of the assembly
        /// </summary>
        public string Product
        {
            get { return GetProduct(m_Assembly); }
        }

        /// <summary>
        /// Copyright string in the assembly
        /// </summary>
        public string Copyright
        {
            get { return GetCopyright(m_Assembly); }
        }

        /// <summary>
        /// Company name string in the assembly
        /// </summary>
        public string Company
        {
            get { return GetCompany(m_Assembly); }
        }

        public string Location
        {
            get { return GetLocation(m_Assembly); }
        }

        /// <summary>
        /// Compile date of the assembly
        /// </summary>
        public DateTime CompileDate
        {
            get { return GetCompileDate(m_Assembly); }
        }

        /// <summary>
        /// Property returning this app assembly info 
        /// </summary>
        public static AssemblyInformation EntryAssembly
        {
            get
            {
                // Assembly.GetEntryAssembly can be null when hosted from unmanaged code; the
                // instance is still built and its getters then return empty values.
                if (s_EntryAssembly == null)
                {
                    s_EntryAssembly = new AssemblyInformation(Assembly.GetEntryAssembly());
                }
                return s_EntryAssembly;
            }
        }

        /// <summary>
        /// Get the assembly name
        /// </summary>
        /// <param name="asm">Assembly</param>
        public static string GetName(Assembly asm)
        {
            string s = String.Empty;
            if (asm != null)
            {
                AssemblyName asmname = asm.GetName();
                if (asmname != null)
                    s = asmname.Name;
            }
            return s;
        }

        /// <summary>
        /// Get the assembly location
        /// </summary>
        /// <param name="asm">Assembly</param>
        public static string GetLocation(Assembly asm)
        {
            if (asm == null)
            {
                return String.Empty;
            }
            return asm.Location;
        }

        /// <summary>
        /// Get the assembly qualified
        /// </summary>
        /// <param name="asm">Assembly</param>
        public static string GetQualifiedName(Assembly asm)
        {
            string s = String.Empty;
            if (asm != null)
            {
                Module m = asm.ManifestModule;
                if (m != null)
                    s = m.FullyQualifiedName;
                if (s == null)
                    s = String.Empty;
            }
            return s;
        }

        /// <summary>
        /// Get the version of the assembly as a Version object
        /// </summary>
        /// <param name="asm">Assembly</param>
        public static Version GetVersion(Assembly asm)
        {
            Version ver = null;
            if (asm != null)
            {
                AssemblyName asmName = asm.GetName();
                if (asmName != null)
                    ver = asmName.Version;
            }
            return ver;
        }

        /// <summary>
        /// Get the Title of the assembly
        /// </summary>
        /// <param name="asm">Assembly</param>
        public static string GetTitle(Assembly asm)
        {
            if (asm == null)
            {
                return String.Empty;
            }

            object[] attributes = asm.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            if (attributes != null && attributes.Length > 0)
            {
                var titleAttribute = (AssemblyTitleAttribute)attributes[0];
                if (!string.IsNullOrEmpty(titleAttribute.Title))
                {
                    return titleAttribute.Title;
                }
            }
            return Path.GetFileNameWithoutExtension(asm.CodeBase);
        }

        /// <summary>
        /// Get the Description of the assembly
        /// </summary>
        /// <param name="asm">Assembly</param>
        public static string GetDescription(Assembly asm)
        {
            if (asm == null)
            {
                return string.Empty;
            }
            object[] attributes = asm.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            if (attributes == null || attributes.Length == 0)
            {
                return String.Empty;
            }
            return ((AssemblyDescriptionAttribute)attributes[0]).Description;
        }

        /// <summary>
        /// Get the Product name of the assembly
        /// </summary>
        /// <param name="asm">Assembly</param>
        public static string GetProduct(Assembly asm)
        {
            if (asm == null)
            {
                return String.Empty;
            }
            object[] attributes = asm.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (attributes == null || attributes.Length == 0)
            {
                return string.Empty;
            }
            return ((AssemblyProductAttribute)attributes[0]).Product;
        }

        /// <summary>
        /// Get the Copyright of the assembly
        /// </summary>
        /// <param name="asm">Assembly</param>
        public static string GetCopyright(Assembly asm)
        {
            if (asm == null)
            {
                return String.Empty;
            }
            object[] attributes = asm.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (attributes == null || attributes.Length == 0)
            {
                return string.Empty;
            }
            return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
        }

        /// <summary>
        /// Get the Company name of the assembly
        /// </summary>
        /// <param name="asm">Assembly</param>
        public static string GetCompany(Assembly asm)
        {
            if (asm == null)
            {
                return String.Empty;
            }
            object[] attributes = asm.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            if (attributes == null || attributes.Length == 0)
            {
                return String.Empty;
            }
            return ((AssemblyCompanyAttribute)attributes[0]).Company;
        }

        /// <summary>
        /// Get the compile date of the assembly
        /// </summary>
        /// <param name="asm">Assembly</param>
        public static DateTime GetCompileDate(Assembly asm)
        {
            // Stays DateTime.MinValue when no version is available.
            DateTime dtCompileDate = DateTime.MinValue;
            Version ver = GetVersion(asm);
            if (ver != null)
            {
                //http://support.microsoft.com/kb/316023
                dtCompileDate = new DateTime(ver.Build * TimeSpan.TicksPerDay +
                    ver.Revision * (TimeSpan.TicksPerSecond * 2)).AddYears(1999);
            }
            return dtCompileDate;
        }
    }

    /// <summary>
    /// Provides methods to load and instantiate assembly in the current AppDomain
    /// </summary>
    public class AssemblyLoader
    {
        /// <summary>
        /// Stays null until an assembly is loaded or passed in; IsLoaded depends on that.
        /// </summary>
        private AssemblyInformation m_assemblyInfo;

        public AssemblyLoader()
        {
        }

        public AssemblyLoader(string sAssemblyFileName)
        {
            Load(sAssemblyFileName);
        }

        public AssemblyLoader(Assembly asm)
        {
            if (asm != null)
            {
                m_assemblyInfo = new AssemblyInformation(asm);
            }
        }

        /// <summary>
        /// Loads assembly by name
        /// </summary>
        /// <param name="sAssemblyFileName"></param>
        public void Load(string sAssemblyFileName)
        {
            try
            {
                LoadAssembly(sAssemblyFileName);
            }
            catch (Exception e)
            {
                // Every load failure, including one already traced in LoadAssembly, surfaces as
                // ApplicationException with the file name and the original as the inner exception.
                throw new ApplicationException(string.Format("Assembly ['{0}'] load - FAIL.", sAssemblyFileName), e);
            }
        }

        /// <summary>
        /// Returns the Assembly information 
        /// </summary>
        public AssemblyInformation AssemblyInfo
        {
            get { return m_assemblyInfo; }
        }

        /// <summary>
        /// Check if assembly is loaded
        /// </summary>
        public bool IsLoaded
        {
            get { return !(m_assemblyInfo == null); }
        }

        /// <summary>
        /// Creates instance of type
        /// </summary>
        /// <param name="sTypeFullName">Type fullname </param>
        /// <returns></returns>
        public object CreateByName(string sTypeFullName)
        {
            if (!IsLoaded || string.IsNullOrEmpty(sTypeFullName))
                return null;

            // Assembly.GetType returns null for an unknown name, and CreateByType then returns
            // null too.
            Type t = AssemblyInfo.Assembly.GetType(sTypeFullName);
            object oNewObject = CreateByType(t);
            return oNewObject;
        }

        /// <summary>
        /// Creates instance of type
        /// </summary>
        /// <param name="type">Type</param>
        /// <returns></returns>
        public object CreateByType(Type type)
        {
            if (!IsLoaded || type == null)
                return null;

            // Needs a public parameterless constructor; otherwise Activator throws.
            object oNewObject = Activator.CreateInstance(type);
            return oNewObject;
        }

        /// <summary>
        /// Creates instance of type
        /// </summary>
        /// <param name="sInterfaceFullName">Interface fullname </param>
        /// <returns></returns>
        public object CreateByInterface(string sInterfaceFullName)
        {
            if (!IsLoaded || string.IsNullOrEmpty(sInterfaceFullName))
                return null;
            Type type = null;
            // Takes the first type in GetTypes order that implements the interface, which may be
            // the interface itself or an abstract type that Activator cannot create.
            foreach (Type t in AssemblyInfo.Assembly.GetTypes())
            {
                if (t.GetInterface(sInterfaceFullName) != null)
                {
                    type = t;
                    break;
                }
            }
            object oNewObject = CreateByType(type);
            return oNewObject;
        }

        /// <summary>
        /// Loads the specified assembly file.
        /// </summary>
        /// <param name="sAssemblyFileName">filename of the assembly</param>
        private void LoadAssembly(string sAssemblyFileName)
        {
            // An empty or null name leaves the loader unloaded without throwing.
            if (!string.IsNullOrEmpty(sAssemblyFileName))
            {
                // Reuses an assembly already in the AppDomain so the same file is not loaded twice
                // in separate load contexts.
                Assembly asm = GetAssemblyByName(sAssemblyFileName);
                if (asm == null)
                {
                    //Load the assembly then
                    try
                    {
                        asm = Assembly.LoadFrom(sAssemblyFileName);
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Trace.WriteLine(String.Format(
                            "SOLRINEX.Framework.Assemblies.loadAssembly.loadAssembly(...).EXCEPTION: {0}.", e));
                        throw;
                    }
                }
                if (asm != null)
                {
                    m_assemblyInfo = new AssemblyInformation(asm);
                }
            }
        }

        /// <summary>
        /// Scans all assemblies in current AppDomain and tries to find assembly with specified filename
        /// </summary>
        /// <param name="sAssemblyFileName">Specified assembly filename</param>
        /// <returns>Loaded assebmly</returns>
        private static Assembly GetAssemblyByName(string sAssemblyFileName)
        {
            Assembly asmFound = null;
            AppDomain ad = AppDomain.CurrentDomain;
            Assembly[] als = ad.GetAssemblies();
            foreach (Assembly asm in als)
            {
                // Compares only file names, case-insensitive, so a different file with the same
                // name in another folder counts as a match.
                if (String.Compare(asm.ManifestModule.Name, Path.GetFileName(sAssemblyFileName), true) == 0)
                {
                    asmFound = asm;
                    break;
                }
            }
            return asmFound;
        }
    }
}
