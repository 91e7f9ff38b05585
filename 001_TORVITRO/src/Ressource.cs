/*
 * Hands out named manifest resource streams from one assembly and holds only the latest stream.
 * Each lookup disposes the stream it held before fetching the next one, and Dispose closes the one
 * still held.
 */
namespace TORVITRO
{
	using System;
	using System.IO;
	using System.Reflection;

	public class Ressource : System.IDisposable
	{
		Stream stream;
		Assembly assembly;


        /// <summary>
        /// Uses the assembly that declares the runtime type of this instance, which for a subclass
        /// can differ from this file's assembly.
        /// </summary>
        public Ressource()
		{
			assembly = this.GetType().Assembly;
			stream = null;
		}
        public Ressource(Assembly a)
        {
            assembly = a;
            stream = null;
        }

        /// <summary> Get the named resource </summary>
		/// <remarks> name is case sensitive (use full resource path) </remarks>
		public Stream this[string name]
		{
			get
			{
				if(stream != null)
				{
					try
                    {
                        stream.Dispose();
                    }
					catch
					{
						Trace.Line("---------------- stream already disposed ------------------");
					}
				}
				// A returned stream must not be used after the next lookup, because that lookup
				// disposes it. The result is null when no resource has that exact name.
				stream = assembly.GetManifestResourceStream(name);
				return stream;
			}
		}
        #region IDisposable Members

        public void Dispose()
        {
            if (stream != null) 
            {
                try
                {
                    stream.Dispose();
                }
                catch
                {
                    Trace.Line("---------------- stream already disposed ------------------");
                }
            }
        }
        #endregion
    }
}
