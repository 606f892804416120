/*
 * xUnit tests that drive a shown MainForm through simulated clicks and reflection. They check the
 * window size and opacity, the settings panel, the image format and quality controls, the topmost
 * toggle, the title and the saved pictures. xUnit builds a new instance for each test, so every
 * test gets a fresh form and an empty bilder/, and picture numbering starts again at 1. A
 * picture's path is read from the clipboard after Button1 is clicked. The folder test puts a shell
 * script named explorer.exe first on PATH, and the script records the argument it receives.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SkärmKamera.Tests
{
	// Drives MainForm as Main creates it. The program saves into bilder/ beside the running
	// executable, which under the test run is the test host, so bilder/ is made there.
	public class MainFormTests : IDisposable
	{
		private readonly string bilder = Path.Combine(Application.StartupPath, "bilder");
		private readonly MainForm form = new MainForm();

		public MainFormTests()
		{
			Directory.CreateDirectory(bilder);
			form.Show();
			// Pumps pending window messages so the form's show and layout handling finishes before
			// any test asserts.
			Application.DoEvents();
		}

		public void Dispose()
		{
			form.Dispose();
			Directory.Delete(bilder, true);
		}

		private static void Klicka(Control control)
		{
			// OnClick is protected and labels have no PerformClick, so the Click event is raised
			// by invoking OnClick through reflection.
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		private T Fält<T>(string namn)
		{
			// Reads a private instance field of the form by name; a wrong name makes GetField
			// return null and the call throws.
			return (T)typeof(MainForm).GetField(namn, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		private string Fotografera()
		{
			// Repaints and pumps messages so the panel is drawn before the click captures it.
			form.Refresh();
			Application.DoEvents();
			form.Button1.PerformClick();
			// The saved file's path is taken as the first entry of the FileDrop list on the
			// clipboard.
			return ((string[])Clipboard.GetDataObject().GetData(DataFormats.FileDrop))[0];
		}

		[Fact]
		public void Start()
		{
			Assert.Equal(new Size(152, 160), form.Size);
			Assert.False(form.Panel3.Visible);
			Assert.Equal(0.6, form.Opacity, 2);
			Assert.True(form.TopMost);
		}

		[Fact]
		public void Inställningar()
		{
			Klicka(form.Lblsetting);
			Assert.True(form.Panel3.Visible);
			Assert.Equal(1, form.Opacity);
			Assert.Equal(400, form.Width);
			Klicka(form.Label1);
			Assert.False(form.Panel3.Visible);
			Assert.Equal(new Size(152, 160), form.Size);
			Assert.Equal(0.6, form.Opacity, 2);
		}

		[Fact]
		public void Bildformat()
		{
			var val = new[] { (form.RadioButton2, ".bmp", ImageFormat.Bmp), (form.RadioButton3, ".gif", ImageFormat.Gif), (form.RadioButton4, ".png", ImageFormat.Png), (form.RadioButton5, ".tiff", ImageFormat.Tiff) };
			foreach (var (knapp, filtyp, format) in val)
			{
				knapp.PerformClick();
				Assert.Equal(filtyp, Fält<string>("filtyp"));
				Assert.Equal(format, Fält<ImageFormat>("bildformat"));
				// For every non-JPEG format the quality group is disabled.
				Assert.False(form.GroupBox1.Enabled);
			}
			form.VScrollBar1.Value = 40;
			form.RadioButton1.PerformClick();
			Assert.Equal(".jpg", Fält<string>("filtyp"));
			Assert.True(form.GroupBox1.Enabled);
			// Switching back to JPEG resets quality from 40 to 100.
			Assert.Equal(100, form.VScrollBar1.Value);
		}

		[Fact]
		public void Kvalitet()
		{
			form.VScrollBar1.Value = 40;
			// Setting Value raises no Scroll event, so OnScroll is invoked through reflection to
			// run the form's handler.
			typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.VScrollBar1, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, 40) });
			Assert.Equal("40", form.Label5.Text);
			Assert.Equal(40, form.Label2.Width);
		}

		[Fact]
		public void ÖverstaFönster()
		{
			form.RadioButton7.PerformClick();
			Assert.False(form.TopMost);
			form.RadioButton6.PerformClick();
			Assert.True(form.TopMost);
		}

		[Fact]
		public void Titel()
		{
			form.Size = new Size(300, 250);
			Assert.Equal("Kamera .jpg " + form.Panel1.Width + " " + form.Panel1.Height, form.Text);
		}

		[Fact]
		public void Fotografering()
		{
			Assert.Equal(Path.Combine(bilder, "1.jpg"), Fotografera());
			Assert.Equal(Path.Combine(bilder, "2.jpg"), Fotografera());
			using (var bild = new Bitmap(Path.Combine(bilder, "2.jpg")))
			{
				Assert.Equal(ImageFormat.Jpeg, bild.RawFormat);
				Assert.Equal(form.Panel1.Size, bild.Size);
				Color mitt = bild.GetPixel(bild.Width / 2, bild.Height / 2);
				// The centre pixel must be mostly green; its colour is the failure message.
				Assert.True(mitt.G > 200 && mitt.R < 60 && mitt.B < 60, mitt.ToString());
			}
		}

		[Fact]
		public void FotograferingSkriverInteÖverTidigareBilder()
		{
			// A file already named 1.jpg makes the next picture take 2.jpg instead of overwriting
			// it.
			File.WriteAllText(Path.Combine(bilder, "1.jpg"), "tidigare");
			Assert.Equal(Path.Combine(bilder, "2.jpg"), Fotografera());
			Assert.Equal("tidigare", File.ReadAllText(Path.Combine(bilder, "1.jpg")));
		}

		[Fact]
		public void FotograferingSomPng()
		{
			form.RadioButton4.PerformClick();
			string fil = Fotografera();
			Assert.Equal(Path.Combine(bilder, "1.png"), fil);
			using (var bild = new Bitmap(fil))
				Assert.Equal(ImageFormat.Png, bild.RawFormat);
		}

		[Fact]
		public void JpegKvalitet()
		{
			long bäst = new FileInfo(Fotografera()).Length;
			form.VScrollBar1.Value = 5;
			// Quality drops from the default of 100 to 5, so the JPEG file must be smaller.
			long sämst = new FileInfo(Fotografera()).Length;
			Assert.True(sämst < bäst, sämst + " < " + bäst);
		}

		[Fact]
		public void Mapp()
		{
			string stubbar = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "explorer" + Guid.NewGuid())).FullName;
			string argument = Path.Combine(stubbar, "argument");
			// The script writes to a .ny file and then renames it, so the polling loop never reads
			// a half-written file.
			File.WriteAllText(Path.Combine(stubbar, "explorer.exe"), "#!/bin/sh\necho \"$1\" > " + argument + ".ny && mv " + argument + ".ny " + argument + "\n");
			Process.Start("chmod", "+x " + Path.Combine(stubbar, "explorer.exe")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			// Uses a colon separator, which matches a Unix-style PATH.
			Environment.SetEnvironmentVariable("PATH", stubbar + ":" + path);
			try
			{
				Klicka(form.Lblsetting);
				form.Button2.PerformClick();
				// Polls up to 100 times at 100 ms each, about ten seconds in all.
				for (int i = 0; i < 100 && !File.Exists(argument); i++)
					Thread.Sleep(100);
				// The folder is expected with a trailing separator.
				Assert.Equal(bilder + Path.DirectorySeparatorChar, File.ReadAllText(argument).Trim());
			}
			finally
			{
				// Restores PATH and removes the stub even when an assertion fails.
				Environment.SetEnvironmentVariable("PATH", path);
				Directory.Delete(stubbar, true);
			}
		}
	}
}
