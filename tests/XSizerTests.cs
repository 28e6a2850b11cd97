/*
 * Tests XSizer's proportional resizing, font scaling and About notice against a form built like
 * designer output. Creating an XSizer opens a modal About box, so ClickOk runs the creating code
 * while a timer finds that box among the open forms and presses OK, and ShowForm builds and shows
 * a SizedForm that way. Tests run one at a time, keeping each test's forms out of another's scan.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using DrasaRel.About;
using DrasaRel.ResizeLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrasaRel.Tests
{
	//A form wired to an XSizer the way the Windows Forms designer writes it.
	class SizedForm : Form
	{
		public XSizer xSizer1;
		public Button button1;
		public Panel panel1;
		public Label label1;

		public SizedForm()
		{
			this.xSizer1 = new XSizer();
			this.button1 = new Button();
			this.panel1 = new Panel();
			this.label1 = new Label();
			((ISupportInitialize)(this.xSizer1)).BeginInit();
			// SetResize(this, true) registers the form itself; the bounds below, on a 200x100
			// client area, are what the expected values are scaled from.
			this.xSizer1.SetResize(this, true);
			this.button1.Location = new Point(20, 10);
			this.button1.Size = new Size(60, 20);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new Point(100, 40);
			this.panel1.Size = new Size(80, 40);
			this.label1.Location = new Point(10, 10);
			this.label1.Size = new Size(40, 20);
			this.ClientSize = new Size(200, 100);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.panel1);
			((ISupportInitialize)(this.xSizer1)).EndInit();
		}
	}

	public class XSizerTests
	{
		//Runs the action while a timer clicks OK on the About box it opens, and returns that box.
		static XsizerAboutForm ClickOk(Action action)
		{
			XsizerAboutForm seen = null;
			using (Timer timer = new Timer()) {
				// The timer ticks through the message loop, which the modal box keeps pumping
				// while action blocks, so the click happens inside that loop.
				timer.Interval = 50;
				timer.Tick += delegate {
					foreach (Form form in Application.OpenForms) {
						if (form is XsizerAboutForm && form.Modal) {
							seen = (XsizerAboutForm)form;
							((Button)Find(form, "OK")).PerformClick();
							break;
						}
					}
				};
				timer.Start();
				action();
			}
			return seen;
		}

		/// <summary>
		/// Depth-first search by Text through nested controls, returning the first match or null.
		/// </summary>
		static Control Find(Control parent, string text)
		{
			foreach (Control ctrl in parent.Controls) {
				if (ctrl.Text == text)
					return ctrl;
				Control found = Find(ctrl, text);
				if (found != null)
					return found;
			}
			return null;
		}

		static SizedForm ShowForm()
		{
			SizedForm form = null;
			ClickOk(() => form = new SizedForm());
			form.Show();
			return form;
		}

		[Fact]
		public void ResizingMovesAndResizesControlsInProportion()
		{
			using (SizedForm form = ShowForm()) {
				form.ClientSize = new Size(400, 200);
				// Doubling the client area doubles every coordinate: button (20,10,60,20) becomes
				// (40,20,120,40).
				Assert.Equal(new Rectangle(40, 20, 120, 40), form.button1.Bounds);
				Assert.Equal(new Rectangle(200, 80, 160, 80), form.panel1.Bounds);
			}
		}

		[Fact]
		public void ResizingReachesControlsInsideAPanel()
		{
			using (SizedForm form = ShowForm()) {
				form.ClientSize = new Size(400, 200);
				// The panel grows from 80x40 to 160x80, so the label's (10,10,40,20) doubles too.
				Assert.Equal(new Rectangle(20, 20, 80, 40), form.label1.Bounds);
			}
		}

		[Fact]
		public void DisabledXSizerMovesNothing()
		{
			using (SizedForm form = ShowForm()) {
				form.xSizer1.Enabled = false;
				form.ClientSize = new Size(400, 200);
				Assert.Equal(new Rectangle(20, 10, 60, 20), form.button1.Bounds);
			}
		}

		[Fact]
		public void FontsScaleByTheSmallerRatio()
		{
			using (SizedForm form = ShowForm()) {
				float size = form.button1.Font.Size;
				form.ClientSize = new Size(400, 300);
				// Width ratio is 2 and height ratio 3; the font follows the smaller, 2.
				Assert.Equal(size * 2, form.button1.Font.Size, 2);
			}
		}

		[Fact]
		public void FontsKeepTheirSizeWithoutAdjustFonts()
		{
			using (SizedForm form = ShowForm()) {
				float size = form.button1.Font.Size;
				form.xSizer1.AdjustFonts = false;
				form.ClientSize = new Size(400, 200);
				Assert.Equal(size, form.button1.Font.Size, 2);
				Assert.Equal(new Rectangle(40, 20, 120, 40), form.button1.Bounds);
			}
		}

		[Fact]
		public void CancelledAdjustingFontRestoresTheInitialFont()
		{
			using (SizedForm form = ShowForm()) {
				float size = form.button1.Font.Size;
				bool cancel = false;
				form.xSizer1.AdjustingFont += (sender, e) => e.Cancel = cancel;
				form.ClientSize = new Size(400, 200);
				Assert.Equal(size * 2, form.button1.Font.Size, 2);
				cancel = true;
				// Cancelled, the font returns to its starting size rather than keeping double or
				// reaching triple.
				form.ClientSize = new Size(600, 300);
				Assert.Equal(size, form.button1.Font.Size, 2);
			}
		}

		[Fact]
		public void FontsStayAboveZeroWhenAParentShrinksToNothing()
		{
			using (SizedForm form = ShowForm()) {
				form.ClientSize = new Size(200, 1);
				// A 1-pixel-high form scales the 40-pixel panel to 0.4, leaving zero height, yet
				// the label's font must stay positive.
				Assert.Equal(0, form.panel1.ClientSize.Height);
				Assert.True(form.label1.Font.Size > 0);
			}
		}

		[Fact]
		public void NewXSizerShowsTheUnregisteredNotice()
		{
			XsizerAboutForm about = ClickOk(() => new XSizer());
			Assert.NotNull(about);
			Assert.NotNull(Find(about, "XSizer version 1.0.0"));
			Assert.NotNull(Find(about, "** NOT REGISTERED **"));
			Assert.NotNull(Find(about, "&Purchase"));
		}

		[Fact]
		public void DesignerVerbOpensTheAboutBox()
		{
			XSizer sizer = null;
			ClickOk(() => sizer = new XSizer());
			IDesigner designer = TypeDescriptor.CreateDesigner(sizer, typeof(IDesigner));
			// The first designer verb is the About command; invoking it opens the box again, which
			// ClickOk closes.
			DesignerVerb verb = designer.Verbs[0];
			Assert.Equal("About XSizer...", verb.Text);
			Assert.NotNull(ClickOk(() => verb.Invoke()));
		}
	}
}
