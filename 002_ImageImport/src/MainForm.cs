/*
 * Turns a raster image into a G-code engraving program in which each pixel's brightness sets the
 * cutting depth. An opened file is decoded, made grayscale and stored in image. setSize and
 * setpSize convert between its pixel size and a physical width and height in millimetres or
 * inches, and updatePicture builds clone, the resized and optionally Sobel-filtered or inverted
 * preview. run writes a header, then horizontal and/or vertical scan the clone row by row or
 * column by column in several depth passes, appending each scan line's cuts to the file before a
 * footer closes it. Settings are restored from the configuration XML on load and saved to it on
 * close.
 */
using System;
using System.Windows.Forms;
using TORVITRO;
using TORVITRO.Xml;
using TORVITRO.Drawing;
using System.Drawing;
using Color = System.Drawing.Color;

namespace ImageImport
{
	public partial class MainForm : Form
	{
		#region Field
		/// <summary>
		/// Window caption base; loadFile and rdbCheckedChanged append the current width and height
		/// to it.
		/// </summary>
		const string title = "PririTra Image Importer 1.1 - http://www.cadtools.example";
		
		/// <summary>
		/// Grayscale source bitmap; its resolution drives the unit conversions. clone is the
		/// preview built from it and the bitmap that run scans.
		/// </summary>
		Bitmap image = null;
		Bitmap clone = null;
		/// <summary>
		/// Physical size of image in the selected unit, from its pixel count and DPI.
		/// </summary>
		float width = 0.0f;
		float height = 0.0f;
		/// <summary>
		/// Target size in pixels that clone is resized to, taken from the width and height boxes.
		/// </summary>
		int pwidth = 0;
		int pheight = 0;
		/// <summary>
		/// Sampling step along a scan line, in pixels; setpSize raises a truncated 0 to 1.
		/// </summary>
		float precision = 0.0f;
		TORVITRO.Country country = null;
		string opened = null;
		string saved = null;
		/// <summary>
		/// Block number counter read through Line; run resets it to 0.
		/// </summary>
		int line = 0;
		/// <summary>
		/// True while run is generating. A second Run click clears it, and horizontal and vertical
		/// treat that as a cancel request.
		/// </summary>
		bool processing = false;
		#endregion
		
		public MainForm()
		{
			InitializeComponent();
			// Locks the minimum size to the designer size so the bottom panel layout cannot be
			// squeezed.
			MinimumSize=new Size(Width,Height);
			country = new TORVITRO.Country();
		}
		
		/// <summary>
		/// When numbering is checked, each read adds 10, so each emitted G-code line gets the next
		/// block number (10, 20, 30…). Otherwise it returns an empty prefix.
		/// </summary>
		string Line { get { if(chkNum.Checked) { line+=10; return line.ToString("N0000000 "); } else return ""; } }
		
		#region Form
		/// <summary>
		/// Restores settings from the configuration XML, with defaults where a key is absent.
		/// country.Read runs before the language list is filled and before loadCountry relabels the
		/// controls. If the last opened file still exists, it is reloaded. When the saved width
		/// differs from the size computed for that file, a simulated Return in the width box
		/// recomputes the height by aspect ratio and refreshes the preview.
		/// </summary>
		void MainFormLoad(object sender, EventArgs e) {
			IniXml.Read(this);
			country.Read();
			cmbLanguage.Items.AddRange(country.Countries.Keys);
			XmlDocument doc=new XmlDocument();
			doc.LoadFromFile(TORVITRO.Application.Configuration);
			XmlNode app=doc[TORVITRO.Application.Title]["Options"];
			country.Name=app["Country"].GetString("English");
			cmbLanguage.Text=country.Name;
			loadCountry();
			opened=app["Opened"].GetString();
			saved=app["Saved"].GetString();
			rdbMillimeter.Checked=app["Millimeter"].GetBool(true);
			rdbInch.Checked=!rdbMillimeter.Checked;
			txtDeep.Text=app["Deep"].GetString("2");
			txtPass.Text=app["Pass"].GetString("0.2");
			txtFeed.Text=app["Feed"].GetString("500");
			txtDiameter.Text=app["Diameter"].GetString();
			txtTool.Text=app["Tool"].GetString();
			txtSafe.Text=app["Safe"].GetString("5");
			txtPrecision.Text=app["Precision"].GetString("0.1");
			chkVelocity.Checked=app["Velocity"].GetBool(true);
			chkSobel.Checked=app["Soble"].GetBool(false);
			chkReverse.Checked=app["Reverse"].GetBool(false);
			chkNum.Checked=app["Num"].GetBool(false);
			txtOffsetX.Text=app["X"].GetString("0");
			txtOffsetY.Text=app["Y"].GetString("0");
			cmbDirection.SelectedItem=app["Direction"].GetString(country["HORIZONTAL"]);
			if(System.IO.File.Exists(opened)) {
				loadFile(opened);
				if(app["Width"].GetString()!=txtWidth.Text) {
					txtWidth.Text=app["Width"].GetString();
					TxtWidthKeyDown(this,new KeyEventArgs(Keys.Return));
				}
			}
			processing=false;
		}
		
		/// <summary>
		/// Writes the settings back to the configuration XML. Height is stored too, though loading
		/// derives it from Width.
		/// </summary>
		void MainFormFormClosed(object sender, FormClosedEventArgs e) {
			IniXml.Write(this);
			XmlDocument doc=new XmlDocument();
			doc.LoadFromFile(TORVITRO.Application.Configuration);
			XmlNode app=doc[TORVITRO.Application.Title]["Options"];
			app["Country"].Value=country.Name;
			app["Opened"].Value=opened;
			app["Saved"].Value=saved;
			app["Millimeter"].Value=rdbMillimeter.Checked;
			app["Width"].Value=txtWidth.Text;
			app["Height"].Value=txtHeight.Text;
			app["Deep"].Value=txtDeep.Text;
			app["Pass"].Value=txtPass.Text;
			app["Feed"].Value=txtFeed.Text;
			app["Diameter"].Value=txtDiameter.Text;
			app["Tool"].Value=txtTool.Text;
			app["Safe"].Value=txtSafe.Text;
			app["Precision"].Value=txtPrecision.Text;
			app["Velocity"].Value=chkVelocity.Checked;
			app["Soble"].Value=chkSobel.Checked;
			app["Reverse"].Value=chkReverse.Checked;
			app["Num"].Value=chkNum.Checked;
			app["Direction"].Value=cmbDirection.Text;
			app["X"].Value=txtOffsetX.Text;
			app["Y"].Value=txtOffsetY.Text;
			doc.SaveToFile(TORVITRO.Application.Configuration);
		}
		#endregion
		
		#region Language	
		/// <summary>
		/// Relabels the labels, buttons and check boxes from the current language table. The
		/// direction list is rebuilt in the new language, so its selected index is saved before
		/// Clear and restored after. run relies on the order horizontal, vertical, both (indexes 0,
		/// 1, 2).
		/// </summary>
		void loadCountry() {
			btnOpen.Text=country["OPEN"];
			lblWidth.Text=country["WIDTH"]+" :";
			lblHeight.Text=country["HEIGHT"]+" :";
			lblDeep.Text=country["DEEP"]+" :";
			lblPass.Text=country["PASS"]+" :";
			lblFeed.Text=country["FEED"]+" :";
			rdbMillimeter.Text=country["MILLIMETER"];
			rdbInch.Text=country["INCH"];
			lblDiameter.Text=country["DIAMETER"]+" :";
			lblTool.Text=country["TOOL"]+" :";
			lblSafe.Text=country["SAFE"]+" :";
			lblPrecision.Text=country["PRECISION"]+" :";
			chkVelocity.Text=country["VELOCITY"];
			chkSobel.Text=country["SOBEL"];
			chkReverse.Text=country["REVERSE"];
			chkNum.Text=country["NUM"];
			btnRun.Text=country["RUN"];
			btnExit.Text=country["EXIT"];
			lblOffsetX.Text=country["X"]+" :";
			lblOffsetY.Text=country["Y"]+" :";
			lblDirection.Text=country["DIRECTION"]+" :";
			int select=cmbDirection.SelectedIndex;
			cmbDirection.Items.Clear();
			cmbDirection.Items.Add(country["HORIZONTAL"]);
			cmbDirection.Items.Add(country["VERTICAL"]);
			cmbDirection.Items.Add(country["BOTH"]);
			cmbDirection.SelectedIndex=select;
		}
		
		void CmbLanguageSelectedIndexChanged(object sender, EventArgs e) {
			country.Name=cmbLanguage.Text;
			loadCountry();
		}
		#endregion
		
		void BtnOpenClick(object sender, EventArgs e) {
			FileDialog fd=new OpenFileDialog();
			fd.AddExtension=true;
			// Offers PNG, JPEG and BMP files, with an all-files fallback.
			fd.Filter=country["FILES"]+" (*.png,*.jpg,*.bmp)|*.png;*.jpg;*.bmp|"+country["ALL_FILES"]+" (*.*)|*.*";
			if(opened!=null && opened!="") fd.FileName=opened;
			if(fd.ShowDialog()==DialogResult.OK)
				loadFile(fd.FileName);
		}
		
		void loadFile(string path) {
			// The file is read into memory, so the bitmap does not keep it open.
			image=(Bitmap)System.Drawing.Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(path)));
			// The bitmap passes through RemoveIndex and Grayscale before use, so later brightness
			// reads come from a gray image. rdbCheckedChanged then resets width and height to the
			// image's natural size.
			image=image.RemoveIndex();
			image.Grayscale();
			rdbCheckedChanged(this,new EventArgs());
			Text=title+" - "+country["WIDTH"]+" = "+width+"; "+country["HEIGHT"]+" = "+height;
			updatePicture();
			opened=path;
		}
		
		void BtnExitClick(object sender, EventArgs e) {
			// Clearing the flag also stops a generation loop still running between DoEvents calls.
			processing=false;
			Close();
		}
		
		void PnlBoutonsPaint(object sender, PaintEventArgs e) {
			// Draws a separator line along the top of the bottom control panel.
			e.Graphics.DrawLine(SystemPens.ControlDark,0,1,pnlBoutons.Width,1);
		}
		
		/// <summary>
		/// Natural physical size is the pixel count divided by dots per millimetre or per inch. A
		/// 960-pixel-wide image at 96 dpi is 960/(96/25.4) = 254 mm, or 10 inches.
		/// </summary>
		void setSize() {
			if(image!=null) {
				if(rdbMillimeter.Checked) {
					width=image.Width/(image.HorizontalResolution/2.54f/10.0f);
					height=image.Height/(image.VerticalResolution/2.54f/10.0f);
				} else {
					width=image.Width/image.HorizontalResolution;
					height=image.Height/image.VerticalResolution;
				}
				pwidth=image.Width;
				pheight=image.Height;
			}
		}
		
		/// <summary>
		/// Inverse of setSize. It parses the boxes under en-US culture, with commas turned into
		/// points, then truncates the results to pixels. A width of 100 mm at 96 dpi gives 377
		/// pixels. A precision of 0.1 mm gives 0.378, which truncates to 0 and is then raised to 1.
		/// </summary>
		void setpSize() {
			if(image!=null) {
				System.Globalization.CultureInfo old=System.Windows.Forms.Application.CurrentCulture;
				System.Windows.Forms.Application.CurrentCulture=new System.Globalization.CultureInfo("en-US");
				string ww=txtWidth.Text.Replace(",",".");
				string hh=txtHeight.Text.Replace(",",".");
				string pp=txtPrecision.Text.Replace(",",".");
				if(rdbMillimeter.Checked) {
					pwidth=(int)(float.Parse(ww)*image.HorizontalResolution/25.4f);
					pheight=(int)(float.Parse(hh)*image.VerticalResolution/25.4f);
					precision=(int)(float.Parse(pp)*image.VerticalResolution/25.4f);
				} else {
					pwidth=(int)(float.Parse(ww)*image.HorizontalResolution);
					pheight=(int)(float.Parse(hh)*image.VerticalResolution);
					precision=(int)(float.Parse(pp)*image.HorizontalResolution);
				}
				if(precision==0) precision=1;
				System.Windows.Forms.Application.CurrentCulture=old;
			}
		}
		
		/// <summary>
		/// Rebuilds the preview from the untouched source each time, so filters never stack. Sobel
		/// runs before the resize and inversion after it. The PictureBox is sized to the result so
		/// the scrolling panel can show all of it.
		/// </summary>
		void updatePicture() {
			if(image!=null) {
				setpSize();
				clone=(Bitmap)image.Clone();
				Cursor=Cursors.WaitCursor;
				if(chkSobel.Checked)
					clone.Sobel();
				clone=clone.ResizeBilinear(pwidth,pheight);
				if(chkReverse.Checked)
					clone.Invert();
				Cursor=Cursors.Arrow;
				picture.Image=clone;
				picture.Width=clone.Width;
				picture.Height=clone.Height;
			}
		}
		
		#region Event
		/// <summary>
		/// Return in the width box keeps the aspect ratio: for a 400 by 300 pixel image, a width of
		/// 100 gives a height of 75. Both boxes are rewritten with four decimals and the preview is
		/// rebuilt. Parse failures and a missing image are caught, the culture is restored and the
		/// message traced.
		/// </summary>
		void TxtWidthKeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode==Keys.Return) {
				System.Globalization.CultureInfo old=System.Windows.Forms.Application.CurrentCulture;
				try {
					System.Windows.Forms.Application.CurrentCulture=new System.Globalization.CultureInfo("en-US");
					float ww=float.Parse(txtWidth.Text.Replace(",","."));
					float hh=ww/image.Width*image.Height;
					txtWidth.Text=ww.ToString("0.0000");
					txtHeight.Text=hh.ToString("0.0000");
					System.Windows.Forms.Application.CurrentCulture=old;
					updatePicture();
				} catch(Exception ex) {
					System.Windows.Forms.Application.CurrentCulture=old;
					Trace.Line(ex.Message);
				}
			}
		}
		
		/// <summary>
		/// Same as the width handler with the roles swapped: the height is parsed and the width
		/// derived from the image ratio.
		/// </summary>
		void TxtHeightKeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode==Keys.Return) {
				System.Globalization.CultureInfo old=System.Windows.Forms.Application.CurrentCulture;
				try {
					System.Windows.Forms.Application.CurrentCulture=new System.Globalization.CultureInfo("en-US");
					float hh=float.Parse(txtHeight.Text.Replace(",","."));
					float ww=hh/image.Height*image.Width;
					txtWidth.Text=ww.ToString("0.0000");
					txtHeight.Text=hh.ToString("0.0000");
					System.Windows.Forms.Application.CurrentCulture=old;
					updatePicture();
				} catch(Exception ex) {
					System.Windows.Forms.Application.CurrentCulture=old;
					Trace.Line(ex.Message);
				}
			}
		}
		
		void TxtPrecisionKeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode==Keys.Return) {
				updatePicture();
			}
		}
		#endregion
		
		/// <summary>
		/// Handles both unit buttons and is also called by loadFile. Any custom size is replaced by
		/// the image's natural size in the newly selected unit.
		/// </summary>
		void rdbCheckedChanged(object sender, EventArgs e) {
			setSize();
			txtWidth.Text=width.ToString("0.0000");
			txtHeight.Text=height.ToString("0.0000");
			setpSize();
			Text=title+" - "+country["WIDTH"]+" = "+width+"; "+country["HEIGHT"]+" = "+height;
		}
		
		/// <summary>
		/// Acts as a toggle: while processing, a second click only clears the flag. The en-US
		/// culture makes parsing and number formatting use a point decimal. The safe height text is
		/// normalized first because it is written into the G-code unchanged.
		/// </summary>
		void BtnRunClick(object sender, EventArgs e) {
			if(!processing) {
				processing=true;
				System.Globalization.CultureInfo old=System.Windows.Forms.Application.CurrentCulture;
				System.Windows.Forms.Application.CurrentCulture=new System.Globalization.CultureInfo("en-US");
				Cursor=Cursors.WaitCursor;
				txtSafe.Text=txtSafe.Text.Replace(",",".");
				run();
				Cursor=Cursors.Arrow;
				System.Windows.Forms.Application.CurrentCulture=old;
			} else processing=false;
		}
		
		/// <summary>
		/// Converts a length in the selected unit to pixels using the horizontal resolution; 3 mm
		/// at 96 dpi is about 11.3 pixels.
		/// </summary>
		float dots(float val) {
			if(rdbMillimeter.Checked)
				return val*(image.HorizontalResolution/2.54f/10.0f);
			else
				return val*image.HorizontalResolution;
		}
		
		#region Run
		/// <summary>
		/// Nothing is generated until updatePicture has produced a clone. The program is written in
		/// three stages: a header, then one appended chunk per scan line, then a footer. A
		/// cancelled run therefore keeps the lines already written and still gets the footer.
		/// </summary>
		void run() {
			if(clone==null) return;
			line = 0;
			SaveFileDialog fd=new SaveFileDialog();
			if(saved!=null && saved!="") fd.FileName=saved;
			if(fd.ShowDialog()==DialogResult.OK) {
				try {
					btnRun.Text=country["CANCEL"];
					System.IO.File.Delete(fd.FileName);
					//Header
					System.Text.StringBuilder sb=new System.Text.StringBuilder();
					// Header: absolute coordinates and feed per minute, metric or inch units,
					// continuous-path mode when constant velocity is checked or exact stop
					// otherwise. It then adds a rapid to the safe height and origin, an optional
					// tool change and spindle start.
					sb.Append(Line+"G90 G94 "+(rdbMillimeter.Checked?"G21":"G20")+"\r\n");
					if(chkVelocity.Checked)
						sb.Append(Line+"G64\r\n");
					else
						sb.Append(Line+"G61\r\n");
					sb.Append(Line+"G0 Z"+txtSafe.Text+"\r\n");
					sb.Append(Line+"G0 X0 Y0\r\n");
					if(txtTool.Text!=null && txtTool.Text!="") sb.Append(Line+"M6 T"+txtTool.Text+"\r\n");
					sb.Append(Line+"M3\r\n");
					// Finds the lowest and highest brightness in the preview.
					float min=float.MaxValue;
					float max=0;
					int p=(int)precision;
					// Rows are spaced by the sampling step unless a diameter is given. A 3 mm
					// diameter at 96 dpi gives 11 pixels between rows. A diameter below one pixel
					// is raised to 1 so the rows always advance.
					int diameter=p;
					if(txtDiameter.Text!=null && txtDiameter.Text!="") diameter=(int)dots(float.Parse(txtDiameter.Text.Replace(",",".")));
					if(diameter==0) diameter=1;
					if(p==0) p=1;
					for(int y=0; y<clone.Height;y++)
						for(int x=0; x<clone.Width;x++) {
							float dp=clone.GetPixel(x,y).GetBrightness();
							if(min>dp) min=dp;
							if(max<dp) max=dp;
						}
					float deep=-float.Parse(txtDeep.Text.Replace(",","."));
					// The brightest pixel maps to the full depth, so no point that is cut goes
					// deeper than the depth. With a depth of 2 and a max
					// brightness of 0.8, deep is -2.5, so brightness 0.4 gives Z -1.0. This
					// assumes at least one pixel has nonzero brightness.
					deep/=max;
					// From here max holds the depth per pass. If the pass box does not parse, the
					// whole depth is cut in one pass.
					try { max=float.Parse(txtPass.Text.Replace(",",".")); } catch { max=float.Parse(txtDeep.Text.Replace(",",".")); }
					TORVITRO.File.WriteASCII(fd.FileName,sb.ToString());
					Bitmap modify=(Bitmap)clone.Clone();
					picture.Image=modify;
					sb=new System.Text.StringBuilder();
					// The scan reads the mirrored clone; the second flip restores it before it
					// goes back to the preview.
					clone.FlipHorizontal();
					// Index 2 runs both the horizontal and the vertical scan, in that order.
					if(cmbDirection.SelectedIndex==0 || cmbDirection.SelectedIndex==2)
						horizontal(diameter, p, min, max, deep, fd, modify);
					if(cmbDirection.SelectedIndex==1 || cmbDirection.SelectedIndex==2)
						vertical(diameter, p, min, max, deep, fd, modify);
					clone.FlipHorizontal();
					picture.Image=clone;
					modify.Dispose();
					// Footer: spindle stop, return to origin and program end. The catch shows the
					// file error message, and the finally resets the flag and button text.
					sb.Append(Line+"M5\r\n");
					sb.Append(Line+"G0 X0 Y0\r\n");
					sb.Append(Line+"M2");
					TORVITRO.File.AppendASCII(fd.FileName,sb.ToString());
					saved=fd.FileName;
				} catch {
					MessageBox.Show(country["MSG_FILE"].Replace("{0}",fd.FileName));
				} finally {
					processing=false;
					btnRun.Text=country["RUN"];
				}
			} else {
				processing=false;
				btnRun.Text=country["RUN"];
			}
		}
		
		/// <summary>
		/// Cuts each row of the clone, stepping diameter rows at a time and p pixels along a row.
		/// Each row is cut in passes: pass starts at minus the step and drops by the step each
		/// time. Any point deeper than pass is clamped to it, which marks the row unfinished. With
		/// a full depth of -1 and a step of 0.4, the passes cut to -0.4, then -0.8, then -1.0, and
		/// the third pass, which clamps nothing, ends the row. Direction alternates between passes
		/// and between rows, giving a zigzag path.
		/// </summary>
		void horizontal(int diameter, int p, float min, float max, float deep, SaveFileDialog fd, Bitmap modify) {
			System.Text.StringBuilder sb=new System.Text.StringBuilder();
			bool straight=true;
			for(int y=0; y<clone.Height;y+=diameter) {
				// Lets the UI handle a Cancel click, which clears processing.
				TORVITRO.Timer.DoEvents();
				if(!processing) break;
				if(straight) {
					float pass=-max;
					bool finish=true;
					do {
						if(straight) {
							finish=true;
							for(int x=0; x<clone.Width;x+=p) {
								Color c=clone.GetPixel(x,y);
								float d=c.GetBrightness();
								d*=deep;
								if(d<pass) { finish=false; d=pass; }
								// The first point of a pass is emitted without Z, moving across at
								// the current height before descending to its depth.
								if(x==0)
									sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+"\r\n");
								sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+" Z"+Z(d)+"\r\n");
							}
						} else {
							finish=true;
							for(int x=clone.Width-1; x>=0;x-=p) {
								Color c=clone.GetPixel(x,y);
								float d=c.GetBrightness();
								d*=deep;
								if(d<pass) { finish=false; d=pass; }
								if(x==clone.Width-1)
									sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+"\r\n");
								sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+" Z"+Z(d)+"\r\n");
							}
						}
						pass-=max;
						// In a do-while, continue jumps to the condition, which is now false, so a
						// finished row leaves straight unflipped.
						if(finish) continue;
						straight=!straight;
					} while(!finish);
				} else {
					// Mirror of the branch above, starting from the right edge.
					float pass=-max;
					bool finish=true;
					do {
						if(!straight) {
							finish=true;
							for(int x=clone.Width-1; x>=0;x-=p) {
								Color c=clone.GetPixel(x,y);
								float d=c.GetBrightness();
								d*=deep;
								if(d<pass) { finish=false; d=pass; }
								if(x==clone.Width-1)
									sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+"\r\n");
								sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+" Z"+Z(d)+"\r\n");
							}
						} else {
							finish=true;
							for(int x=0; x<clone.Width;x+=p) {
								Color c=clone.GetPixel(x,y);
								float d=c.GetBrightness();
								d*=deep;
								if(d<pass) { finish=false; d=pass; }
								if(x==0)
									sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+"\r\n");
								sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+" Z"+Z(d)+"\r\n");
							}
						}
						pass-=max;
						if(finish) continue;
						straight=!straight;
					} while(!finish);
				}
				// Marks the finished row red on the preview copy, then retracts to the safe height
				// and appends this row's G-code to the file.
				for(int x=0;x<clone.Width;x++)
					modify.SetPixel(x,y,Color.Red);
				picture.Image=modify;
				straight=!straight;
				sb.Append(Line+"F"+txtFeed.Text+" G0 Z"+txtSafe.Text+"\r\n");
				TORVITRO.File.AppendASCII(fd.FileName,sb.ToString());
				sb=new System.Text.StringBuilder();
			}
		}
		
		/// <summary>
		/// Same algorithm as horizontal with rows and columns swapped: columns step by diameter,
		/// and points along a column step by p.
		/// </summary>
		void vertical(int diameter, int p, float min, float max, float deep, SaveFileDialog fd, Bitmap modify) {
			System.Text.StringBuilder sb=new System.Text.StringBuilder();
			bool straight=true;
			for(int x=0; x<clone.Width;x+=diameter) {
				TORVITRO.Timer.DoEvents();
				if(!processing) break;
				if(straight) {
					float pass=-max;
					bool finish=true;
					do {
						if(straight) {
							finish=true;
							for(int y=0; y<clone.Height;y+=p) {
								Color c=clone.GetPixel(x,y);
								float d=c.GetBrightness();
								d*=deep;
								if(d<pass) { finish=false; d=pass; }
								if(y==0)
									sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+"\r\n");
								sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+" Z"+Z(d)+"\r\n");
							}
						} else {
							finish=true;
							for(int y=clone.Height-1; y>=0;y-=p) {
								Color c=clone.GetPixel(x,y);
								float d=c.GetBrightness();
								d*=deep;
								if(d<pass) { finish=false; d=pass; }
								if(y==clone.Height-1)
									sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+"\r\n");
								sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+" Z"+Z(d)+"\r\n");
							}
						}
						pass-=max;
						if(finish) continue;
						straight=!straight;
					} while(!finish);
				} else {
					float pass=-max;
					bool finish=true;
					do {
						if(!straight) {
							finish=true;
							for(int y=clone.Height-1; y>=0;y-=p) {
								Color c=clone.GetPixel(x,y);
								float d=c.GetBrightness();
								d*=deep;
								if(d<pass) { finish=false; d=pass; }
								if(y==clone.Height-1)
									sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+"\r\n");
								sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+" Z"+Z(d)+"\r\n");
							}
						} else {
							finish=true;
							for(int y=0; y<clone.Height;y+=p) {
								Color c=clone.GetPixel(x,y);
								float d=c.GetBrightness();
								d*=deep;
								if(d<pass) { finish=false; d=pass; }
								if(y==0)
									sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+"\r\n");
								sb.Append(Line+"F"+txtFeed.Text+" G1 X"+X(x)+" Y"+Y(y)+" Z"+Z(d)+"\r\n");
							}
						}
						pass-=max;
						if(finish) continue;
						straight=!straight;
					} while(!finish);
				}
				for(int y=0;y<clone.Height;y++)
					modify.SetPixel(x,y,Color.Red);
				picture.Image=modify;
				straight=!straight;
				sb.Append(Line+"F"+txtFeed.Text+" G0 Z"+txtSafe.Text+"\r\n");
				TORVITRO.File.AppendASCII(fd.FileName,sb.ToString());
				sb=new System.Text.StringBuilder();
			}
		}
		
		/// <summary>
		/// Converts a pixel column to output units. The offset text is added before the division,
		/// so the offset counts in pixels. Column 96 at 96 dpi with no offset gives 25.400000 mm or
		/// 1.000000 inch.
		/// </summary>
		string X(int x) {
			if(rdbMillimeter.Checked) {
				return ((x+TORVITRO.All.Float(txtOffsetX.Text.Replace(",",".")))/(image.HorizontalResolution/2.54f/10.0f)).ToString("0.000000");
			} else return ((x+TORVITRO.All.Float(txtOffsetX.Text.Replace(",",".")))/image.HorizontalResolution).ToString("0.000000");
		}
		string Y(int y) {
			if(rdbMillimeter.Checked) {
				return ((y+TORVITRO.All.Float(txtOffsetY.Text.Replace(",",".")))/(image.VerticalResolution/2.54f/10.0f)).ToString("0.000000");
			} else return ((y+TORVITRO.All.Float(txtOffsetY.Text.Replace(",",".")))/image.VerticalResolution).ToString("0.000000");
		}
		/// <summary>
		/// Six decimals; run sets an en-US culture, so the separator is a point.
		/// </summary>
		string Z(float z) { return z.ToString("0.000000"); }
		#endregion
		
		/// <summary>
		/// Shared by the Sobel and invert boxes: toggling either rebuilds the preview.
		/// </summary>
		void CheckedChanged(object sender, EventArgs e) {
			updatePicture();
		}
		
		/// <summary>
		/// Builds the link with a language code, fr only for Français and en for any other
		/// language, then opens it through the shell.
		/// </summary>
		void btnWebClick(object sender, EventArgs e) {
			string url="http://www.cadtools.example/index.php?lang=";
			switch(country.Name) {
				case("Français"): url+="fr"; break;
				case("English"): url+="en"; break;
				case("Español"): url+="en"; break;
				default: url+="en"; break;
			}
			System.Diagnostics.Process.Start(url);
		}
	}
}
