/*
 * A semi-transparent, always-on-top window whose lime Panel1 is made see-through by
 * TransparencyKey, so the user frames part of the screen and clicks the small red Button1 to
 * capture it. Button1_Click calls fotografera, which turns the form position and Panel1 size into
 * screen bounds and gets an image from SkärmAPI.Capture into pb. The click handler then saves that
 * image under the first unused number in the "bilder" folder and puts the file on the clipboard.
 * Lblsetting and Label1 switch between this capture view and the Panel3 settings view, saving and
 * restoring the window size. The radio buttons set the shared filtyp/bildformat pair and TopMost.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace SkärmKamera
{
	public class MainForm : System.Windows.Forms.Form
	{
		internal virtual System.Windows.Forms.GroupBox GroupBox2
		{
			get
			{
				return _GroupBox2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_GroupBox2 != null)
				{
				}
				_GroupBox2 = value;
				if (_GroupBox2 != null)
				{
				}
			}
		}
		private System.Windows.Forms.GroupBox _GroupBox2;
		/// <summary>
		/// Each control property's setter detaches the handler from the old control and attaches it
		/// to the new one, so the assignments in InitializeComponent are what wire up every event;
		/// the same pattern repeats for all controls below.
		/// </summary>
		internal virtual System.Windows.Forms.RadioButton RadioButton5
		{
			get
			{
				return _RadioButton5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_RadioButton5 != null)
				{
					_RadioButton5.CheckedChanged -= RadioButton5_CheckedChanged_1;
				}
				_RadioButton5 = value;
				if (_RadioButton5 != null)
				{
					_RadioButton5.CheckedChanged += RadioButton5_CheckedChanged_1;
				}
			}
		}
		private System.Windows.Forms.RadioButton _RadioButton5;
		internal virtual System.Windows.Forms.RadioButton RadioButton4
		{
			get
			{
				return _RadioButton4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_RadioButton4 != null)
				{
					_RadioButton4.CheckedChanged -= RadioButton4_CheckedChanged_1;
				}
				_RadioButton4 = value;
				if (_RadioButton4 != null)
				{
					_RadioButton4.CheckedChanged += RadioButton4_CheckedChanged_1;
				}
			}
		}
		private System.Windows.Forms.RadioButton _RadioButton4;
		internal virtual System.Windows.Forms.Label Lblsetting
		{
			get
			{
				return _Lblsetting;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Lblsetting != null)
				{
					_Lblsetting.Click -= Lblsetting_Click;
				}
				_Lblsetting = value;
				if (_Lblsetting != null)
				{
					_Lblsetting.Click += Lblsetting_Click;
				}
			}
		}
		private System.Windows.Forms.Label _Lblsetting;
		internal virtual System.Windows.Forms.RadioButton RadioButton3
		{
			get
			{
				return _RadioButton3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_RadioButton3 != null)
				{
					_RadioButton3.CheckedChanged -= RadioButton3_CheckedChanged_1;
				}
				_RadioButton3 = value;
				if (_RadioButton3 != null)
				{
					_RadioButton3.CheckedChanged += RadioButton3_CheckedChanged_1;
				}
			}
		}
		private System.Windows.Forms.RadioButton _RadioButton3;
		internal virtual System.Windows.Forms.RadioButton RadioButton2
		{
			get
			{
				return _RadioButton2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_RadioButton2 != null)
				{
					_RadioButton2.CheckedChanged -= RadioButton2_CheckedChanged;
				}
				_RadioButton2 = value;
				if (_RadioButton2 != null)
				{
					_RadioButton2.CheckedChanged += RadioButton2_CheckedChanged;
				}
			}
		}
		private System.Windows.Forms.RadioButton _RadioButton2;
		internal virtual System.Windows.Forms.RadioButton RadioButton1
		{
			get
			{
				return _RadioButton1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_RadioButton1 != null)
				{
					_RadioButton1.CheckedChanged -= RadioButton1_CheckedChanged;
				}
				_RadioButton1 = value;
				if (_RadioButton1 != null)
				{
					_RadioButton1.CheckedChanged += RadioButton1_CheckedChanged;
				}
			}
		}
		private System.Windows.Forms.RadioButton _RadioButton1;
		internal virtual System.Windows.Forms.Label Label6
		{
			get
			{
				return _Label6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label6 != null)
				{
				}
				_Label6 = value;
				if (_Label6 != null)
				{
				}
			}
		}
		private System.Windows.Forms.Label _Label6;
		internal virtual System.Windows.Forms.Button Button2
		{
			get
			{
				return _Button2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Button2 != null)
				{
					_Button2.Click -= Button2_Click;
				}
				_Button2 = value;
				if (_Button2 != null)
				{
					_Button2.Click += Button2_Click;
				}
			}
		}
		private System.Windows.Forms.Button _Button2;
		internal virtual System.Windows.Forms.GroupBox GroupBox3
		{
			get
			{
				return _GroupBox3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_GroupBox3 != null)
				{
				}
				_GroupBox3 = value;
				if (_GroupBox3 != null)
				{
				}
			}
		}
		private System.Windows.Forms.GroupBox _GroupBox3;
		internal virtual System.Windows.Forms.RadioButton RadioButton6
		{
			get
			{
				return _RadioButton6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_RadioButton6 != null)
				{
					_RadioButton6.CheckedChanged -= RadioButton6_CheckedChanged;
				}
				_RadioButton6 = value;
				if (_RadioButton6 != null)
				{
					_RadioButton6.CheckedChanged += RadioButton6_CheckedChanged;
				}
			}
		}
		private System.Windows.Forms.RadioButton _RadioButton6;
		internal virtual System.Windows.Forms.Label Label5
		{
			get
			{
				return _Label5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label5 != null)
				{
				}
				_Label5 = value;
				if (_Label5 != null)
				{
				}
			}
		}
		private System.Windows.Forms.Label _Label5;
		internal virtual System.Windows.Forms.RadioButton RadioButton7
		{
			get
			{
				return _RadioButton7;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_RadioButton7 != null)
				{
					_RadioButton7.CheckedChanged -= RadioButton7_CheckedChanged;
				}
				_RadioButton7 = value;
				if (_RadioButton7 != null)
				{
					_RadioButton7.CheckedChanged += RadioButton7_CheckedChanged;
				}
			}
		}
		private System.Windows.Forms.RadioButton _RadioButton7;
		[STAThread]
		public static void Main()
		{
			// Runs the message loop on this form; STAThread is needed for Windows Forms and for
			// the clipboard call in Button1_Click.
			Application.Run(new MainForm());
		}
		internal virtual System.Windows.Forms.Label Label1
		{
			get
			{
				return _Label1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label1 != null)
				{
					_Label1.Click -= Label1_Click;
				}
				_Label1 = value;
				if (_Label1 != null)
				{
					_Label1.Click += Label1_Click;
				}
			}
		}
		private System.Windows.Forms.Label _Label1;
		internal virtual System.Windows.Forms.GroupBox GroupBox1
		{
			get
			{
				return _GroupBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_GroupBox1 != null)
				{
				}
				_GroupBox1 = value;
				if (_GroupBox1 != null)
				{
				}
			}
		}
		private System.Windows.Forms.GroupBox _GroupBox1;
		internal virtual System.Windows.Forms.Label Label4
		{
			get
			{
				return _Label4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label4 != null)
				{
				}
				_Label4 = value;
				if (_Label4 != null)
				{
				}
			}
		}
		private System.Windows.Forms.Label _Label4;
		internal virtual System.Windows.Forms.Label Label3
		{
			get
			{
				return _Label3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label3 != null)
				{
				}
				_Label3 = value;
				if (_Label3 != null)
				{
				}
			}
		}
		private System.Windows.Forms.Label _Label3;
		internal virtual System.Windows.Forms.Label Label2
		{
			get
			{
				return _Label2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label2 != null)
				{
				}
				_Label2 = value;
				if (_Label2 != null)
				{
				}
			}
		}
		private System.Windows.Forms.Label _Label2;
		internal virtual System.Windows.Forms.VScrollBar VScrollBar1
		{
			get
			{
				return _VScrollBar1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_VScrollBar1 != null)
				{
					_VScrollBar1.Scroll -= VScrollBar1_Scroll;
				}
				_VScrollBar1 = value;
				if (_VScrollBar1 != null)
				{
					_VScrollBar1.Scroll += VScrollBar1_Scroll;
				}
			}
		}
		private System.Windows.Forms.VScrollBar _VScrollBar1;
		internal virtual System.Windows.Forms.Panel Panel3
		{
			get
			{
				return _Panel3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Panel3 != null)
				{
				}
				_Panel3 = value;
				if (_Panel3 != null)
				{
				}
			}
		}
		private System.Windows.Forms.Panel _Panel3;
		internal virtual System.Windows.Forms.Button Button1
		{
			get
			{
				return _Button1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Button1 != null)
				{
					_Button1.Click -= Button1_Click;
				}
				_Button1 = value;
				if (_Button1 != null)
				{
					_Button1.Click += Button1_Click;
				}
			}
		}
		private System.Windows.Forms.Button _Button1;
		internal virtual System.Windows.Forms.Panel Panel1
		{
			get
			{
				return _Panel1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Panel1 != null)
				{
				}
				_Panel1 = value;
				if (_Panel1 != null)
				{
				}
			}
		}
		private System.Windows.Forms.Panel _Panel1;
		/// <summary>
		/// Format for every save except ".jpg"; Load sets it to Jpeg and RadioButton2 to
		/// RadioButton5 change it, while the JPEG branch saves through an encoder and ignores it.
		/// </summary>
		private System.Drawing.Imaging.ImageFormat bildformat;

		/// <summary>
		/// Next number to try as a file name, starting at 1; it persists between captures, so each
		/// search resumes after the last saved file.
		/// </summary>
		private int filnamn;
		/// <summary>
		/// Holds the latest captured image between fotografera and the save; it is not added to any
		/// control collection here.
		/// </summary>
		private System.Windows.Forms.PictureBox pb;
		/// <summary>
		/// Window size saved by Lblsetting_Click and restored by Label1_Click when leaving the
		/// settings view.
		/// </summary>
		private int FormW;
		private int FormH;
		private int FormX;
		private int FormY;
		private SkärmAPI m_ssgen;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Screen bounds of the capture region, filled by fotografera just before each capture.
		/// </summary>
		private int ttop;
		private int tbottom;
		private int tleft;
		private int tright;
		/// <summary>
		/// Extension appended to every file name; it also picks the save branch, so it must match
		/// the ".jpg" case exactly to get quality-controlled JPEG output.
		/// </summary>
		private string filtyp;
		/// <summary>
		/// Ends with a directory separator so a number and extension can be appended directly, e.g.
		/// a startup path of C:\app gives "C:\app\bilder\" and then "C:\app\bilder\3.jpg".
		/// </summary>
		private string fil_path;

		/// <summary>
		/// Resize and Load are hooked before InitializeComponent; filtyp starts as ".jpg" to match
		/// RadioButton1 being checked by default.
		/// </summary>
		public MainForm()
		{
			Resize += new System.EventHandler(MainForm_Resize);
			Load += new System.EventHandler(MainForm_Load);
			filnamn = 1;
			pb = new PictureBox();

			filtyp = ".jpg";
			fil_path = System.IO.Path.Combine(Application.StartupPath, "bilder") + System.IO.Path.DirectorySeparatorChar;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Created after the controls exist; only fotografera uses it.
			m_ssgen = new SkärmAPI();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel1 = new System.Windows.Forms.Panel();
			this.Button1 = new System.Windows.Forms.Button();
			this.Panel3 = new System.Windows.Forms.Panel();
			this.Button2 = new System.Windows.Forms.Button();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.RadioButton5 = new System.Windows.Forms.RadioButton();
			this.RadioButton4 = new System.Windows.Forms.RadioButton();
			this.RadioButton3 = new System.Windows.Forms.RadioButton();
			this.RadioButton2 = new System.Windows.Forms.RadioButton();
			this.RadioButton1 = new System.Windows.Forms.RadioButton();
			this.Label1 = new System.Windows.Forms.Label();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.VScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.Lblsetting = new System.Windows.Forms.Label();
			this.GroupBox3 = new System.Windows.Forms.GroupBox();
			this.RadioButton6 = new System.Windows.Forms.RadioButton();
			this.RadioButton7 = new System.Windows.Forms.RadioButton();
			this.Panel3.SuspendLayout();
			this.GroupBox2.SuspendLayout();
			this.GroupBox1.SuspendLayout();
			this.GroupBox3.SuspendLayout();
			this.SuspendLayout();
			//
			//Panel1
			//
			this.Panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.Panel1.BackColor = System.Drawing.Color.Lime;
			this.Panel1.Location = new System.Drawing.Point(32, 24);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(455, 177);
			this.Panel1.TabIndex = 0;
			//
			//Button1
			//
			this.Button1.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
			this.Button1.Location = new System.Drawing.Point(8, 40);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(16, 16);
			this.Button1.TabIndex = 0;
			//
			//Panel3
			//
			this.Panel3.Controls.Add(this.GroupBox3);
			this.Panel3.Controls.Add(this.Button2);
			this.Panel3.Controls.Add(this.GroupBox2);
			this.Panel3.Controls.Add(this.Label1);
			this.Panel3.Controls.Add(this.GroupBox1);
			this.Panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Panel3.ForeColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.Panel3.Name = "Panel3";
			this.Panel3.Size = new System.Drawing.Size(517, 231);
			this.Panel3.TabIndex = 4;
			this.Panel3.Visible = false;
			//
			//Button2
			//
			this.Button2.Location = new System.Drawing.Point(236, 155);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(45, 19);
			this.Button2.TabIndex = 22;
			this.Button2.Text = "dir";
			//
			//GroupBox2
			//
			this.GroupBox2.Controls.Add(this.RadioButton5);
			this.GroupBox2.Controls.Add(this.RadioButton4);
			this.GroupBox2.Controls.Add(this.RadioButton3);
			this.GroupBox2.Controls.Add(this.RadioButton2);
			this.GroupBox2.Controls.Add(this.RadioButton1);
			this.GroupBox2.Location = new System.Drawing.Point(6, 13);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(80, 138);
			this.GroupBox2.TabIndex = 18;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "Bildformat";
			//
			//RadioButton5
			//
			this.RadioButton5.Location = new System.Drawing.Point(11, 102);
			this.RadioButton5.Name = "RadioButton5";
			this.RadioButton5.Size = new System.Drawing.Size(56, 24);
			this.RadioButton5.TabIndex = 14;
			this.RadioButton5.Text = "Tiff";
			//
			//RadioButton4
			//
			this.RadioButton4.Location = new System.Drawing.Point(11, 82);
			this.RadioButton4.Name = "RadioButton4";
			this.RadioButton4.Size = new System.Drawing.Size(56, 24);
			this.RadioButton4.TabIndex = 13;
			this.RadioButton4.Text = "Png";
			//
			//RadioButton3
			//
			this.RadioButton3.Location = new System.Drawing.Point(11, 62);
			this.RadioButton3.Name = "RadioButton3";
			this.RadioButton3.Size = new System.Drawing.Size(56, 24);
			this.RadioButton3.TabIndex = 12;
			this.RadioButton3.Text = "Gif";
			//
			//RadioButton2
			//
			this.RadioButton2.Location = new System.Drawing.Point(11, 42);
			this.RadioButton2.Name = "RadioButton2";
			this.RadioButton2.Size = new System.Drawing.Size(56, 24);
			this.RadioButton2.TabIndex = 11;
			this.RadioButton2.Text = "Bmp";
			//
			//RadioButton1
			//
			this.RadioButton1.Checked = true;
			this.RadioButton1.Location = new System.Drawing.Point(11, 22);
			this.RadioButton1.Name = "RadioButton1";
			this.RadioButton1.Size = new System.Drawing.Size(56, 24);
			this.RadioButton1.TabIndex = 10;
			this.RadioButton1.TabStop = true;
			this.RadioButton1.Text = "Jpeg";
			//
			//Label1
			//
			this.Label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Label1.Location = new System.Drawing.Point(-1, 206);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(36, 23);
			this.Label1.TabIndex = 17;
			this.Label1.Text = "--*";
			//
			//GroupBox1
			//
			this.GroupBox1.Controls.Add(this.Label6);
			this.GroupBox1.Controls.Add(this.Label5);
			this.GroupBox1.Controls.Add(this.Label4);
			this.GroupBox1.Controls.Add(this.Label2);
			this.GroupBox1.Controls.Add(this.Label3);
			this.GroupBox1.Controls.Add(this.VScrollBar1);
			this.GroupBox1.Location = new System.Drawing.Point(94, 12);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(186, 139);
			this.GroupBox1.TabIndex = 16;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Kvalite\'";
			//
			//Label6
			//
			this.Label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Label6.ForeColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.Label6.Location = new System.Drawing.Point(117, 68);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(47, 43);
			this.Label6.TabIndex = 17;
			this.Label6.Text = "%";
			//
			//Label5
			//
			this.Label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Label5.Location = new System.Drawing.Point(42, 68);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(77, 42);
			this.Label5.TabIndex = 16;
			this.Label5.Text = "100";
			this.Label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//Label4
			//
			this.Label4.Location = new System.Drawing.Point(53, 29);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(44, 16);
			this.Label4.TabIndex = 15;
			this.Label4.Text = "Sämst";
			//
			//Label2
			//
			this.Label2.BackColor = System.Drawing.Color.Chartreuse;
			this.Label2.Location = new System.Drawing.Point(56, 49);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(99, 8);
			this.Label2.TabIndex = 13;
			//
			//Label3
			//
			this.Label3.Location = new System.Drawing.Point(130, 29);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(30, 16);
			this.Label3.TabIndex = 14;
			this.Label3.Text = "Bäst";
			//
			//VScrollBar1
			//
			this.VScrollBar1.LargeChange = 1;
			this.VScrollBar1.Location = new System.Drawing.Point(16, 36);
			this.VScrollBar1.Minimum = 5;
			this.VScrollBar1.Name = "VScrollBar1";
			this.VScrollBar1.Size = new System.Drawing.Size(16, 76);
			this.VScrollBar1.TabIndex = 10;
			this.VScrollBar1.Value = 100;
			//
			//Lblsetting
			//
			this.Lblsetting.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.Lblsetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Lblsetting.ForeColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.Lblsetting.Location = new System.Drawing.Point(483, 2);
			this.Lblsetting.Name = "Lblsetting";
			this.Lblsetting.Size = new System.Drawing.Size(33, 20);
			this.Lblsetting.TabIndex = 7;
			this.Lblsetting.Text = "*--";
			//
			//GroupBox3
			//
			this.GroupBox3.Controls.Add(this.RadioButton7);
			this.GroupBox3.Controls.Add(this.RadioButton6);
			this.GroupBox3.Location = new System.Drawing.Point(288, 12);
			this.GroupBox3.Name = "GroupBox3";
			this.GroupBox3.Size = new System.Drawing.Size(97, 91);
			this.GroupBox3.TabIndex = 23;
			this.GroupBox3.TabStop = false;
			this.GroupBox3.Text = "OnTop";
			//
			//RadioButton6
			//
			this.RadioButton6.Checked = true;
			this.RadioButton6.Location = new System.Drawing.Point(22, 26);
			this.RadioButton6.Name = "RadioButton6";
			this.RadioButton6.Size = new System.Drawing.Size(46, 24);
			this.RadioButton6.TabIndex = 0;
			this.RadioButton6.TabStop = true;
			this.RadioButton6.Text = "Yes";
			//
			//RadioButton7
			//
			this.RadioButton7.Location = new System.Drawing.Point(22, 53);
			this.RadioButton7.Name = "RadioButton7";
			this.RadioButton7.Size = new System.Drawing.Size(54, 24);
			this.RadioButton7.TabIndex = 1;
			this.RadioButton7.Text = "No";
			//
			//MainForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(10, 24);
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(517, 231);
			this.Controls.Add(this.Panel3);
			this.Controls.Add(this.Panel1);
			this.Controls.Add(this.Button1);
			this.Controls.Add(this.Lblsetting);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "MainForm";
			this.Opacity = 0.6000000238418579;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Kamera";
			this.TopMost = true;
			this.TransparencyKey = System.Drawing.Color.Lime;
			this.Panel3.ResumeLayout(false);
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Captures, saves, then publishes the file; the capture must come first because both save
		/// branches read pb.Image.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			fotografera();
			System.Windows.Forms.DataObject fl = new System.Windows.Forms.DataObject();
				string[] f = new string[1];
				// Skips numbers already taken: with 1.jpg and 2.jpg present and filnamn at 1, the
				// loop stops at 3 and the file becomes 3.jpg.
				while (System.IO.File.Exists(fil_path + filnamn.ToString() + filtyp))
					filnamn = filnamn + 1;
				switch (filtyp){
					case ".jpg":
					EncoderParameters jp = new EncoderParameters(1);
					// Quality comes straight from the scroll bar, which runs from its Minimum of 5
					// up to 100.
					jp.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, VScrollBar1.Value);
					ImageCodecInfo jpcodecInfo = GetEncoderInfo("image/jpeg");
					pb.Image.Save(fil_path + filnamn.ToString() + filtyp, jpcodecInfo, jp);
					jp.Dispose();
					break;
				default:
					pb.Image.Save(fil_path + filnamn.ToString() + filtyp, bildformat);
					break;
				}
				// The file-drop format with a one-element path array lets the saved file be pasted
				// as a file rather than as image data.
				f[0] = fil_path + filnamn.ToString() + filtyp;
				fl.SetData(System.Windows.Forms.DataFormats.FileDrop, f);
				System.Windows.Forms.Clipboard.SetDataObject(fl);
				// Advances past the file just written so the next click does not test it again.
				filnamn = filnamn + 1;
		}

		private void MainForm_Resize(object sender, System.EventArgs e)
		{
				// The title shows the current extension and Panel1's size, which is exactly the
				// width and height fotografera captures.
				this.Text = "Kamera " + filtyp + " " + Panel1.Width.ToString()+ " " + Panel1.Height.ToString();
		}

		/// <summary>
		/// Linear search over the installed GDI+ encoders for an exact MIME type match; returns
		/// null when none matches.
		/// </summary>
		private ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
			for (int j = 0; j < encoders.Length; j++)
			{
				if (encoders[j].MimeType == mimeType)
				{
					return encoders[j];
				}
			}
			return null;
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			bildformat = ImageFormat.Jpeg;
			// Shrinks the window to 152 by 160 on first show, overriding the designer's client
			// size.
			this.Width = 15+137;
			this.Height = 159+1;
		}

		private void VScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Label2 acts as a bar whose pixel width equals the quality, so 100 gives a 100-pixel
			// bar and 5 a 5-pixel one, while Label5 shows the number.
			Label2.Width = VScrollBar1.Value;
			Label5.Text = VScrollBar1.Value.ToString();
		}

		/// <summary>
		/// Leaves the settings view. Label1 sits inside Panel3, which is only visible after
		/// Lblsetting_Click has stored FormW and FormH, so the restored size is the one saved on
		/// entry.
		/// </summary>
		private void Label1_Click(object sender, System.EventArgs e)
		{
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Width = FormW;
			this.Height = FormH;
			Panel3.Visible = false;
			this.Opacity = 0.6;
		}

		/// <summary>
		/// Enters the settings view: the current size is stored first, then Panel3 (docked to fill)
		/// covers the capture panel, the form turns fully opaque with a fixed border, and it is
		/// resized to 400 by 205.
		/// </summary>
		private void Lblsetting_Click(object sender, System.EventArgs e)
		{
			FormW = this.Width;
			FormH = this.Height;
			FormX = this.Location.X;
			FormY = this.Location.Y;
			Panel3.Visible = true;
			this.Opacity = 1;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
				this.Width = 400;
			this.Height = 15+190;
		}

		/// <summary>
		/// JPEG mode re-enables the quality group and resets quality to 100; bildformat is left
		/// alone because the ".jpg" branch does not use it.
		/// </summary>
		private void RadioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			GroupBox1.Enabled = true;
			filtyp = ".jpg";
			Label2.BackColor = Color.Lime;
			VScrollBar1.Value = 100;
		}

		/// <summary>
		/// Formats other than JPEG take no quality setting, so each of these handlers greys out the
		/// quality group before setting a matching extension and format.
		/// </summary>
		private void RadioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			inaktiv();
			filtyp = ".bmp";
			bildformat = ImageFormat.Bmp;
		}

		private void RadioButton3_CheckedChanged_1(object sender, System.EventArgs e)
		{
			inaktiv();
			filtyp = ".gif";
			bildformat = ImageFormat.Gif;
		}

		private void RadioButton4_CheckedChanged_1(object sender, System.EventArgs e)
		{
			inaktiv();
			filtyp = ".png";
			bildformat = ImageFormat.Png;
		}

		private void RadioButton5_CheckedChanged_1(object sender, System.EventArgs e)
		{
			inaktiv();
			filtyp = ".tiff";
			bildformat = ImageFormat.Tiff;
		}

		/// <summary>
		/// Disables the quality controls and greys the bar so it reads as unused.
		/// </summary>
		private void inaktiv()
		{
			GroupBox1.Enabled = false;
			Label2.BackColor = Color.Gray;
		}

		/// <summary>
		/// Fixed offsets are added to the form's screen position to reach Panel1, and its current
		/// size sets the extent; for a form at (100, 200) with Panel1 455 by 177 the bounds are
		/// left 136, top 244, right 591, bottom 421.
		/// </summary>
		private void fotografera()
		{
			tleft = this.Location.X + 36;
			ttop = this.Location.Y + 44;
			tright = this.Location.X + Panel1.Width + 36;
			tbottom = this.Location.Y + Panel1.Height + 44;
			// Disposes the previous capture before replacing it, so its GDI+ image resources are
			// not kept until finalization.
			if (pb.Image != null)
				pb.Image.Dispose();
			pb.Image = m_ssgen.Capture(ttop, tbottom, tleft, tright);
		}

		private void Label7_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Opens Windows Explorer at the folder the captures are saved to.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Process.Start("explorer.exe", fil_path);
		}

		/// <summary>
		/// The Yes/No pair in GroupBox3 toggles whether the window stays above other windows.
		/// </summary>
		private void RadioButton6_CheckedChanged(object sender, EventArgs e)
		{
			this.TopMost = true;
		}

		private void RadioButton7_CheckedChanged(object sender, EventArgs e)
		{
			this.TopMost = false;
		}

	}
}
