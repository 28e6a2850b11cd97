/*
 * Holds the per-control ratios XSizer captures at load, the arguments and delegate for its
 * AdjustingFont event, and a designer that adds an about command to the component.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

namespace DrasaRel.ResizeLib
{
	//Class that holds controls' sizing, font, and placement information.
	public class ControlInfo
	{
		/// <summary>
		/// Location and size as fractions of the parent's client size at capture time. On resize
		/// they are multiplied by the current size.
		/// </summary>
		public float percentX;
		public float percentY;
		public float percentWidth;
		public float percentHeight;
		/// <summary>
		/// Font size divided by control width and by control height at capture time. CreateNewFont
		/// uses the smaller of the two scaled values.
		/// </summary>
		public float percentFontWidth;
		public float percentFontHeight;
		/// <summary>
		/// A copy of this font is restored when an AdjustingFont handler cancels scaling.
		/// </summary>
		public Font initialFont;
		public float width = 0;

		public ControlInfo(float width, float percentX, float percentY, float percentWidth, 
			float percentHeight, float percentFontWidth, float percentFontHeight, Font initialFont)
		{
			this.width = width;
			this.percentX = percentX; 
			this.percentY = percentY;
			this.percentWidth = percentWidth;
			this.percentHeight = percentHeight;
			this.percentFontWidth = percentFontWidth;
			this.percentFontHeight = percentFontHeight;
			this.initialFont = initialFont;
		}
	}

	//Event arguments for the AdjustingFont event.
	public class AdjustingFontEventArgs : System.EventArgs
	{
		private System.Windows.Forms.Control control;
		private bool cancel;

		public AdjustingFontEventArgs(System.Windows.Forms.Control control, bool cancel) 
		{
			this.control = control;
			this.cancel = cancel;
		}

		public System.Windows.Forms.Control Control
		{
			get
			{
				return this.control;
			}
			set
			{
				this.control = value;
			}
		}

		/// <summary>
		/// Starts false. A handler that sets it true makes XSizer keep the captured font for this
		/// control.
		/// </summary>
		public bool Cancel
		{
			get
			{
				return this.cancel;
			}
			set
			{
				this.cancel = value;
			}
		}
	}

	public delegate void AdjustingFontEventHandler(object sender, AdjustingFontEventArgs e);

	//Designer that adds an "About XSizer..." verb to the component.
	class AboutDesigner : ComponentDesigner
	{
		public AboutDesigner()
		{
			Verbs.Add(new System.ComponentModel.Design.DesignerVerb("About XSizer...", new System.EventHandler(OnVerbAbout)));
		}

		void OnVerbAbout(object sender, EventArgs e)
		{
			// The using block disposes the form once the modal dialog closes.
			using (DrasaRel.About.XsizerAboutForm About = new DrasaRel.About.XsizerAboutForm()) {
				About.ShowDialog();
			}
		}

	}

}
