/*
 * About dialog showing the version and a registration notice. It has two link labels and a
 * purchase button, each of which opens a fixed address through the shell.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrasaRel.About
{
	/// <summary>
	/// About box for XSizer.
	/// </summary>
	public class XsizerAboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox fileCryptoImage;
		/// <summary>
		/// Holds the title, image, registration panel and both link labels. The OK and purchase
		/// buttons sit on the form itself.
		/// </summary>
		private System.Windows.Forms.Panel licensePanel;
		private System.Windows.Forms.LinkLabel webLinkLabel;
		private System.Windows.Forms.LinkLabel supportLinkLabel;
		private System.Windows.Forms.Panel registrationPanel;
		private System.Windows.Forms.Label registeredLabel;
		private System.Windows.Forms.Button purhaseButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public XsizerAboutForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only when called from Dispose, not from the
			// finalizer.
			if(disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}


		//Method to initialize code.
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(XsizerAboutForm));
			this.okButton = new System.Windows.Forms.Button();
			this.licensePanel = new System.Windows.Forms.Panel();
			this.supportLinkLabel = new System.Windows.Forms.LinkLabel();
			this.webLinkLabel = new System.Windows.Forms.LinkLabel();
			this.registrationPanel = new System.Windows.Forms.Panel();
			this.registeredLabel = new System.Windows.Forms.Label();
			this.fileCryptoImage = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.purhaseButton = new System.Windows.Forms.Button();
			this.licensePanel.SuspendLayout();
			this.registrationPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.okButton.Location = new System.Drawing.Point(264, 224);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			// 
			// licensePanel
			// 
			this.licensePanel.BackColor = System.Drawing.SystemColors.Info;
			this.licensePanel.Controls.Add(this.supportLinkLabel);
			this.licensePanel.Controls.Add(this.webLinkLabel);
			this.licensePanel.Controls.Add(this.registrationPanel);
			this.licensePanel.Controls.Add(this.fileCryptoImage);
			this.licensePanel.Controls.Add(this.label1);
			this.licensePanel.Location = new System.Drawing.Point(8, 8);
			this.licensePanel.Name = "licensePanel";
			this.licensePanel.Size = new System.Drawing.Size(336, 200);
			this.licensePanel.TabIndex = 1;
			// 
			// supportLinkLabel
			// 
			this.supportLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.supportLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(16, 22);
			this.supportLinkLabel.Location = new System.Drawing.Point(16, 160);
			this.supportLinkLabel.Name = "supportLinkLabel";
			this.supportLinkLabel.Size = new System.Drawing.Size(232, 16);
			this.supportLinkLabel.TabIndex = 5;
			this.supportLinkLabel.TabStop = true;
			this.supportLinkLabel.Text = "Support e-mail: support@formscale.example";
			this.supportLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.supportLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.supportLinkLabel_LinkClicked);
			// 
			// webLinkLabel
			// 
			this.webLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.webLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(10, 15);
			this.webLinkLabel.Location = new System.Drawing.Point(16, 136);
			this.webLinkLabel.Name = "webLinkLabel";
			this.webLinkLabel.Size = new System.Drawing.Size(232, 16);
			this.webLinkLabel.TabIndex = 3;
			this.webLinkLabel.TabStop = true;
			this.webLinkLabel.Text = "DrasaRel Inc.  formscale.example";
			this.webLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.webLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.webLinkLabel_LinkClicked);
			// 
			// registrationPanel
			// 
			this.registrationPanel.BackColor = System.Drawing.SystemColors.Desktop;
			this.registrationPanel.Controls.Add(this.registeredLabel);
			this.registrationPanel.Location = new System.Drawing.Point(16, 64);
			this.registrationPanel.Name = "registrationPanel";
			this.registrationPanel.Size = new System.Drawing.Size(304, 48);
			this.registrationPanel.TabIndex = 2;
			// 
			// registeredLabel
			// 
			this.registeredLabel.BackColor = System.Drawing.SystemColors.Window;
			this.registeredLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.registeredLabel.ForeColor = System.Drawing.Color.Red;
			this.registeredLabel.Location = new System.Drawing.Point(8, 8);
			this.registeredLabel.Name = "registeredLabel";
			this.registeredLabel.Size = new System.Drawing.Size(288, 32);
			this.registeredLabel.TabIndex = 0;
			this.registeredLabel.Text = "** NOT REGISTERED **";
			this.registeredLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// fileCryptoImage
			// 
			this.fileCryptoImage.Image = ((System.Drawing.Image)(resources.GetObject("fileCryptoImage.Image")));
			this.fileCryptoImage.Location = new System.Drawing.Point(16, 16);
			this.fileCryptoImage.Name = "fileCryptoImage";
			this.fileCryptoImage.Size = new System.Drawing.Size(32, 32);
			this.fileCryptoImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.fileCryptoImage.TabIndex = 1;
			this.fileCryptoImage.TabStop = false;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(56, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(264, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "XSizer version 1.0.0";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// purhaseButton
			// 
			this.purhaseButton.BackColor = System.Drawing.SystemColors.Info;
			this.purhaseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.purhaseButton.Location = new System.Drawing.Point(16, 224);
			this.purhaseButton.Name = "purhaseButton";
			this.purhaseButton.TabIndex = 2;
			this.purhaseButton.Text = "&Purchase";
			this.purhaseButton.Click += new System.EventHandler(this.purhaseButton_Click);
			// 
			// XsizerAboutForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(352, 263);
			this.Controls.Add(this.purhaseButton);
			this.Controls.Add(this.licensePanel);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "XsizerAboutForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About DrasaRel XSizer";
			this.licensePanel.ResumeLayout(false);
			this.registrationPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		//Method to show the contacts webpage.
		private void webLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string sURL = "http://www.formscale.example";

			// Process.Start with a web address hands it to the system's default browser.
			Process.Start(sURL);
		}

		//Method to show the contacts e-mail.
		private void supportLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			String s = "mailto:support@formscale.example";
			// The mailto scheme opens the default mail client.
			Process.Start(s);
		}

		//Method to open web page to purchase a license.

		private void purhaseButton_Click(object sender, System.EventArgs e)
		{
			// Opens the order page the same way as the web link.
			string sURL = "http://www.formscale.example/order.aspx";

			Process.Start(sURL);
		}

	}
}
