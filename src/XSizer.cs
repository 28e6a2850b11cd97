/*
 * Extends forms with a Resize property so each child control keeps its position, size and,
 * optionally, font in proportion to its parent's client area. SetResize records the form, and
 * EndInit subscribes to its Load and Resize events. OnFormLoad walks the control tree into a table
 * of ControlInfo ratios, and each later resize walks the tree again, turning those ratios back
 * into pixels. The AdjustingFont event lets a handler cancel font scaling for one control.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using DrasaRel.About;
using DrasaRel.Licensing;

namespace DrasaRel.ResizeLib
{	      
	/// <summary>
	/// Summary description for XSizer.
	/// </summary>
	[ProvideProperty("Resize", typeof(Control)),
	LicenseProvider(typeof(DrasaRelLicenseProvider)),
	ToolboxBitmap(typeof(XSizer)),
	Designer(typeof(AboutDesigner))]
	public class XSizer : System.ComponentModel.Component, IExtenderProvider, ISupportInitialize
	{
		
		private const string version = "1.0.0";
		private bool adjustFonts = true;
		private bool enabled = true;
		private System.ComponentModel.Container components = null;
		private System.ComponentModel.License license = null;
		/// <summary>
		/// Maps each Control captured at load to its ControlInfo. It is cleared and refilled on
		/// every Load and read on every Resize.
		/// </summary>
		private Hashtable ctrlInfoTable;
		/// <summary>
		/// The extended form, set by SetResize. It is null until then, and EndInit and both
		/// handlers do nothing while it is null.
		/// </summary>
		private Form mainForm;
		/// <summary>
		/// Backing delegate for AdjustingFont. ResizeControls raises the event only when this is
		/// non-null.
		/// </summary>
		private AdjustingFontEventHandler onAdjustingFont;

		//Constructor
		public XSizer()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			// Shows the about box modally, so the constructor does not return until that dialog is
			// closed.
			XsizerAboutForm about = new XsizerAboutForm();
			about.ShowDialog();
			this.mainForm = null;
			ctrlInfoTable = new Hashtable();
		}

		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(license != null) {
					license.Dispose();
					license = null;
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region public fields
		[Description("Determines the XSizer Version.")]
		public string Version{
			get
			{
				return version;
			}
		}

		[Description("Determines whether XSizer should resize the controls contained on the form when the form is resized.")]
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}
		[Description("Determines whether the XSizer should resize control fonts in addition to the controls themselves.")]
		public bool AdjustFonts
		{
			get
			{
				return adjustFonts;
			}
			set
			{
				adjustFonts = value;
			}
		}
		#endregion
		#region provided properties
		public bool GetResize(object target)
		{
			return true;
		}

		public void SetResize(object target, bool value)
		{
			// Unhooks a previously extended form so only the newest one drives resizing. The new
			// form is hooked in EndInit, not here, so this must run before EndInit.
			if (this.mainForm != null)
			{
				this.mainForm.Load -= new EventHandler(this.OnFormLoad);
				this.mainForm.Resize -= new EventHandler(this.OnFormResize);
			}
			// The cast throws for a non-Form target. CanExtend limits the designer to forms.
			this.mainForm = (Form)target;
		}
		#endregion
		#region  event wrappers

		//Event Wrapper for form load event.
		protected void OnFormLoad(Object sender, EventArgs e) 
		{
			if ( this.mainForm != null )
			{
				// Clearing first matters because Hashtable.Add throws on a duplicate key, which a
				// second Load of the same form would otherwise cause.
				this.ctrlInfoTable.Clear();
				this.BuildControlInfo(this.mainForm.Controls); 
			}
		}

		//Event wrapper for form resize event.
		protected void OnFormResize(Object sender, System.EventArgs e)
		{
			// Skips resizing in the designer, when disabled, and before the first Load has filled
			// the table.
			if ( this.mainForm != null && !(this.DesignMode) && this.enabled && this.ctrlInfoTable.Count > 0 )
				this.ResizeControls(this.mainForm.Controls); 
		}
		#endregion

		#region implementation details

		//Method that creates the table of control rectangles for the current form.
		protected void BuildControlInfo(Control.ControlCollection Controls) 
		{
			foreach (Control ctrl in Controls)
			{
				// Position and size are stored as fractions of the parent's client area. A control
				// at X 50 in a 200-pixel-wide parent gets percentX 0.25.
				float percentX = (float)ctrl.Location.X / (float)ctrl.Parent.ClientSize.Width;
				float percentY = (float)ctrl.Location.Y / (float)ctrl.Parent.ClientSize.Height;
				float percentWidth = (float)ctrl.Width / (float)ctrl.Parent.ClientSize.Width;
				float percentHeight = (float)ctrl.Height / (float)ctrl.Parent.ClientSize.Height;

				// Font size per pixel of control width and height. For example, 8.25 over a
				// 100-pixel width gives 0.0825.
				float percentFontWidth = ctrl.Font.Size / ctrl.Width;
				float percentFontHeight = ctrl.Font.Size / ctrl.Height;

				ControlInfo ci = new ControlInfo(ctrl.Width, percentX, percentY, percentWidth, percentHeight,
					percentFontWidth, percentFontHeight, ctrl.Font);
				ctrlInfoTable.Add(ctrl, ci);

				if(ctrl.Controls.Count > 0) 
					this.BuildControlInfo(ctrl.Controls);
			}
		}

		//Method that goes through a controls heirarchy, resizing each control.
		protected void ResizeControls(Control.ControlCollection Controls)  
		{
			float ctrlInfoWidth = 0;
			float ctrlInfoHeight = 0;
			float ctrlContWidth = 0;
			float ctrlContHeight = 0;

			foreach (Control ctrl in Controls)  
			{
				ctrlContWidth = ctrl.Parent.ClientSize.Width;
				ctrlContHeight = ctrl.Parent.ClientSize.Height;

				// Controls missing from the table, such as ones added after Load, are left alone,
				// and their children are not visited.
				if (ctrlInfoTable.Contains(ctrl)) 
				{
					// The new size is the stored fraction times the parent's current client size.
					// For example, percentWidth 0.5 in a parent now 400 wide gives 200.
					ctrlInfoWidth = ((ControlInfo)ctrlInfoTable[ctrl]).percentWidth * ctrlContWidth;
					ctrlInfoHeight = ((ControlInfo)ctrlInfoTable[ctrl]).percentHeight * ctrlContHeight;
					ctrl.SuspendLayout();
					if(this.AdjustFonts) 
					{
						if(this.onAdjustingFont != null) 
						{
							AdjustingFontEventArgs fontOpts = new AdjustingFontEventArgs(ctrl, false);
							this.OnAdjustingFont(fontOpts);
							// A handler that set Cancel gets a fresh copy of the font captured at
							// Load instead of a scaled one.
							if(fontOpts.Cancel)
							{
								Font ctrlFont = ((ControlInfo)ctrlInfoTable[ctrl]).initialFont;
								ctrl.Font = new Font(ctrlFont.Name, ctrlFont.Size, ctrlFont.Style, ctrlFont.Unit, 
									ctrlFont.GdiCharSet, ctrlFont.GdiVerticalFont);
							}
							else
								ctrl.Font = CreateNewFont(ctrl, ctrlInfoWidth, ctrlInfoHeight);
						}
						else
							ctrl.Font = this.CreateNewFont(ctrl, ctrlInfoWidth, ctrlInfoHeight);
					}
					else
					{
						ctrl.Font = new Font(ctrl.Font.Name, ctrl.Font.Size, ctrl.Font.Style, ctrl.Font.Unit, 
							ctrl.Font.GdiCharSet, ctrl.Font.GdiVerticalFont);
					}

					// The font is applied and painted before the move and resize, each inside its
					// own suspend and resume pair.
					ctrl.ResumeLayout();
					ctrl.Update();
					ctrl.SuspendLayout();
					// Rounded to whole pixels. For example, percentX 0.25 in a 400-wide parent
					// places X at 100.
					ctrl.Location = Point.Round(new PointF(ctrlContWidth * ((ControlInfo)ctrlInfoTable[ctrl]).percentX,
						ctrlContHeight * ((ControlInfo)ctrlInfoTable[ctrl]).percentY));
					ctrl.Size = new Size(Point.Round(new PointF(ctrlInfoWidth, ctrlInfoHeight)));
					ctrl.ResumeLayout();
					ctrl.Update();

					// Children are resized after their parent, so they scale against the parent's
					// new client size.
					if (ctrl.Controls.Count > 0)
						this.ResizeControls(ctrl.Controls);
				}
			}
		}

		//Method that calculates the size of the specified control's new font size.
		private Font CreateNewFont(Control ctrl, float ctrlWidth, float ctrlHeight) {
			// For example, a width ratio of 0.0825 times 200 gives 16.5 and a height ratio of
			// 0.4125 times 30 gives 12.375, so the smaller value, 12.375, becomes the size.
			float ctrlFontWidth = 0, ctrlFontHeight = 0;

			//Calculate the new font width.
			ctrlFontWidth = ((ControlInfo)ctrlInfoTable[ctrl]).percentFontWidth * ctrlWidth;

			//Calculate the new font height.
			ctrlFontHeight = ((ControlInfo)ctrlInfoTable[ctrl]).percentFontHeight * ctrlHeight;

			//Keep the font size above zero.
			if (ctrlFontWidth <= 0)
				ctrlFontWidth = (float).01;
			// The 0.01 floor keeps the Font constructor from receiving a non-positive size, which
			// it rejects.
			if (ctrlFontHeight <= 0)
				ctrlFontHeight = (float).01;  

			//Use the smaller of the two sizes.
			if (ctrlFontWidth < ctrlFontHeight)
				return new Font(ctrl.Font.Name, ctrlFontWidth, ctrl.Font.Style, ctrl.Font.Unit, ctrl.Font.GdiCharSet,
					ctrl.Font.GdiVerticalFont);
			else
				return new Font(ctrl.Font.Name, ctrlFontHeight, ctrl.Font.Style, ctrl.Font.Unit, ctrl.Font.GdiCharSet,
					ctrl.Font.GdiVerticalFont);
		}
		#endregion
		#region public properties
		[Description("Fired when a control's font is about to be resized.")]
		public event AdjustingFontEventHandler AdjustingFont
		{
			add
			{
				this.onAdjustingFont += value;
			}
			remove
			{
				this.onAdjustingFont -= value;
			}
		}
		//Method to raise the AdjustingFont event.
		protected virtual void OnAdjustingFont(AdjustingFontEventArgs e)
		{
			if (this.onAdjustingFont != null)
				this.onAdjustingFont(this, e);
		}
		#endregion
		#region Generated Code

		//Required method for Designer support - do not modify
		//the contents of this method with the code editor.
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		#region Inherited Properties
		//Only forms can be extended.
		public bool CanExtend(object extendee) {
			return (extendee is Form);
		}
		#endregion
		#region ISupportInitialize Implementation
		public void BeginInit() {
		}

		//Hooks the form's load and resize events once initialization is complete.
		public void EndInit() {
			// Hooking here, after SetResize has run, attaches the handlers to the final form. With
			// no form set, nothing is subscribed.
			if (this.mainForm == null)
				return;

			this.mainForm.Load += new EventHandler(this.OnFormLoad);
			this.mainForm.Resize += new EventHandler(this.OnFormResize);
		}
		#endregion

	}
}
