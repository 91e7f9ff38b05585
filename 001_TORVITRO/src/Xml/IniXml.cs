namespace TORVITRO.Xml
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// IniXml class. To save or restore the state and size of a control or a form
	/// can be useful to memorize the state of the control. Can be use with forms but
    /// adapted for controls too. It use Application static attributes 
    /// ( <b>Configuration</b> and <b>Title</b> are used only).
	/// </summary>
	/// <remarks>
	/// When saving, we check the state (maximized or minimized) to updtare the state of the 
	/// control with location and size only if it's normal.
	/// </remarks>
	public static class IniXml
	{
        public static void Read(Control control)
		{
			XmlDocument xml = new XmlDocument();
            xml.LoadFromFile(TORVITRO.Application.Configuration);
            // Entries live under Title, then under the control's Name. The name indexers create
            // missing nodes, so a fresh file yields the control's current values as defaults.
            XmlNode n = xml.Elements[TORVITRO.Application.Title][control.Name];
			if(control is Form)
			{
				Form f = control as Form;
				// Enum.Parse needs a FormWindowState member name and throws on anything else.
				f.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState),n["State"].GetString(f.WindowState.ToString()));
                // Bounds are applied only in Normal state.
                if (f.WindowState == FormWindowState.Normal)
				{
					// A saved position wins over StartPosition, which Mono applies after Load.
					if (n.Exists("Left")) f.StartPosition = FormStartPosition.Manual;
					control.Left = n["Left"].GetInt(control.Left);
					control.Top = n["Top"].GetInt(control.Top);
					control.Width = n["Width"].GetInt(control.Width);
					control.Height = n["Height"].GetInt(control.Height);
				}
			}
			else
			{
				control.Left = n["Left"].GetInt(control.Left);
				control.Top = n["Top"].GetInt(control.Top);
				control.Width = n["Width"].GetInt(control.Width);
				control.Height = n["Height"].GetInt(control.Height);
			}
		}

		public static void Write(Control control)
		{
			XmlDocument xml = new XmlDocument();
            xml.LoadFromFile(TORVITRO.Application.Configuration);
            XmlNode n = xml.Elements[TORVITRO.Application.Title][control.Name];
			if(control is Form)
			{
				Form f = control as Form;
				// Read parses this back by member name with Enum.Parse.
				n["State"].Value = f.WindowState;
                // Bounds are saved only in Normal state, so the stored bounds stay those of the
                // last normal window.
                if (f.WindowState == FormWindowState.Normal)
				{
					n["Left"].Value = control.Left;
					n["Top"].Value = control.Top;
					n["Width"].Value = control.Width;
					n["Height"].Value = control.Height;
				}
			}
			else
			{
				n["Left"].Value = control.Left;
				n["Top"].Value = control.Top;
				n["Width"].Value = control.Width;
				n["Height"].Value = control.Height;
			}
            // The whole file is reloaded and rewritten for each control, so entries of other
            // controls are kept.
            xml.SaveToFile(TORVITRO.Application.Configuration);
        }
	}
}
