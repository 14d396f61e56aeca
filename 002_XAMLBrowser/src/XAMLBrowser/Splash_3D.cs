/*
 * Displays a fixed-size, topmost window holding fixed welcome and camera-control instructions in a
 * rich text box. The Continue button's click handler simply closes the form. The minimum and
 * maximum sizes are equal, which stops resizing. The Load handler does nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace XAMLBrowser
{
	public class Splash_3D : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button Continue;
		private System.Windows.Forms.RichTextBox richTextBox1;

		private System.ComponentModel.Container components = null;

		public Splash_3D()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.Continue = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // Continue
            // 
            this.Continue.Location = new System.Drawing.Point(8, 312);
            this.Continue.Name = "Continue";
            this.Continue.Size = new System.Drawing.Size(296, 48);
            this.Continue.TabIndex = 0;
            this.Continue.Text = "Continue";
            this.Continue.Click += new System.EventHandler(this.Continue_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(8, 8);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(296, 296);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "Welcome to Velvotos 3D XAML browser alpha release\r\n\r\nThe 3D browser has all the " +
                "same functionality as \r\nthe regular 2D browser but renders everything using \r\nD" +
                "irectX. As well as rendering normal 2D XAML as 3D \r\ngeometry this build also su" +
                "pports Viewport3D controls \r\nwhich are used to render fully 3D scenes including" +
                " \r\nmeshes, lights, 3D cameras, etc...\r\n\r\nYou may come across some samples tha" +
                "t have a camera\r\ncontroller enabled. To control the camera you have to \r\nfirst " +
                "click the 3D viewport to set focus to the viewport \r\ncontrol. Once it has focus" +
                " you can click and drag the \r\nmouse to change the camera orientation. The cont" +
                "roller\r\nalso responds to a few key inputs :\r\n\r\nW - Move forward\r\nS - Move backwa" +
                "rd\r\nA - Move left\r\nD - Move right\r\nQ - Move up\r\nE - Move down";
            // 
            // Splash_3D
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(312, 366);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.Continue);
            this.MaximumSize = new System.Drawing.Size(320, 400);
            this.MinimumSize = new System.Drawing.Size(320, 400);
            this.Name = "Splash_3D";
            this.Text = "Velvoto 3D Browser";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Splash_3D_Load);
            this.ResumeLayout(false);

		}
		#endregion

        private void Splash_3D_Load(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// Close is the only action here, so the caller decides what happens after the window is
        /// dismissed.
        /// </summary>
        private void Continue_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
	}
}
