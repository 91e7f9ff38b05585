using System;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;

namespace TORVITRO
{
    /// <summary>
    /// Clase estatica en la que se guardan las configuraciones
    /// y parametros de la aplicacion
    /// </summary>
    public static class Application
    {
        /// <summary>Camino donde esta el ejecutable de la aplicacion</summary>
        public static string FullPath = System.Windows.Forms.Application.ExecutablePath;

        /// <summary>Ultimo error encontrado</summary>
        public static string Error = "";

        /// <summary>Formulario del programa</summary>
        public static Form AppForm = null;

        /// <summary>
        /// Each path value below is worked out from FullPath on first read and then kept for the
        /// life of the process. Example with FullPath C:\App\gg.exe: Path C:\App, Temp C:\App\temp,
        /// Name gg.exe, Title gg, Configuration C:\App\gg.xml.
        /// </summary>
        private static string path=null;
        /// <summary>Camino donde esta la aplicacion</summary>
        public static string Path 
        {
            get 
            {
                if (path == null)
                    path = FullPath.Substring(0, FullPath.LastIndexOf("\\"));
                return path;
            }
        }

        private static string temp = null;
        /// <summary>Camino donde se guardan los Files temporales</summary>
        public static string Temp
        {
            get
            {
                if (temp == null)
                {
                    temp = Path+"\\";
                    temp += "temp";
                }
                return temp;
            }
        }

        private static string name = null;
        /// <summary>Nombre de la aplicacion</summary>
        public static string Name
        {
            get
            {
                if (name == null)
                { 
                    name = FullPath.Substring(FullPath.LastIndexOf("\\") + 1);
                }
                return name;
            }
        }

        private static string title = null;
        /// <summary>Titulo por defecto de la aplicacion</summary>
        public static string Title
        {
            get
            {
                if (title == null)
                { 
                    string titulo = FullPath.Substring(FullPath.LastIndexOf("\\") + 1);
                    // Only the last extension is dropped, so gg.setup.exe gives gg.setup.
                    title = titulo.Substring(0, titulo.LastIndexOf("."));
                }
                return title;
            }
        }
        private static string conf = null;
        /// <summary>Camino del archivo de configuracion del Aplicacion</summary>
        public static string Configuration
        {
            get
            {
                if (conf == null)
                {
                    // The extension is replaced by .xml, which keeps the file beside the
                    // executable.
                    conf = FullPath.Substring(0, FullPath.LastIndexOf(".")) + ".xml";
                }
                return conf;
            }
        }
        
        /// <summary>
        /// Permite instanciar una clase que esta en otro .NetAssembly
        /// </summary>
        /// <param name="file">Assembly</param>
        /// <param name="className">Clase</param>
        /// <returns>Retorna objeto instanciado</returns>
        public static object Instanciate(string file, string className)
        {
            // Returns null when the assembly fails to load, no type has the namespace-qualified
            // className, or construction throws. The type needs a public parameterless
            // constructor. Only a thrown exception sets Error, and a later success does not clear
            // it.
            object instance = null;
            System.Type type = null;
            try
            {
                Assembly assembly = Assembly.LoadFrom(file);
                if (assembly != null)
                    type = assembly.GetType(className);

                if (type != null)
                    instance = Activator.CreateInstance(type);

            }
            catch (Exception e)
            {  
                All.Trace(e.Message);
                Error=e.Message;
            }
            return instance;
        }
    }
}
