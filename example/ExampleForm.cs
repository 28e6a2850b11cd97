/*
 * Shows a window whose label, text box and button panel follow its size through an XSizer attached
 * with SetResize, and runs it as the application's main window.
 */
using System;
using System.Windows.Forms;

namespace DrasaRel.Example
{
	/// <summary>
	/// A form whose controls and fonts follow its size through an XSizer.
	/// </summary>
	public class ExampleForm : System.Windows.Forms.Form
	{
		private DrasaRel.ResizeLib.XSizer xSizer1;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Button okButton;

		public ExampleForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.xSizer1 = new DrasaRel.ResizeLib.XSizer();
			this.titleLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.okButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.xSizer1)).BeginInit();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// xSizer1
			// 
			this.xSizer1.SetResize(this, true);
			// 
			// titleLabel
			// 
			this.titleLabel.Location = new System.Drawing.Point(16, 16);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(256, 24);
			this.titleLabel.TabIndex = 0;
			this.titleLabel.Text = "Resize this window";
			// 
			// nameTextBox
			// 
			this.nameTextBox.Location = new System.Drawing.Point(16, 56);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new System.Drawing.Size(256, 20);
			this.nameTextBox.TabIndex = 1;
			this.nameTextBox.Text = "XSizer";
			// 
			// buttonPanel
			// 
			this.buttonPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.buttonPanel.Controls.Add(this.okButton);
			this.buttonPanel.Location = new System.Drawing.Point(16, 96);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(256, 56);
			this.buttonPanel.TabIndex = 2;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(168, 16);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			// 
			// ExampleForm
			// 
			this.ClientSize = new System.Drawing.Size(288, 168);
			this.Controls.Add(this.buttonPanel);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.titleLabel);
			this.Name = "ExampleForm";
			this.Text = "XSizer example";
			((System.ComponentModel.ISupportInitialize)(this.xSizer1)).EndInit();
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on its UI thread.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new ExampleForm());
		}
	}
}
