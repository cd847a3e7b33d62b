using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZedGraph;

namespace PRINORIA.SupervisedClassifier
{
	public class GraphFrm : Form
	{
		private ZedGraph.ZedGraphControl __grapher;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ZedGraph.ZedGraphControl zedGrapher;

		public GraphFrm ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must run after InitializeComponent, which creates zedGrapher; before that call the
			// field would hold null.
			__grapher = this.zedGrapher;
		}

		/// <summary>
		/// Exposes the docked chart control itself, so anything callers plot on it appears directly
		/// in this window.
		/// </summary>
		public ZedGraphControl Graphics
		{
			get { return __grapher; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The chart is disposed by base.Dispose through the Controls collection, not through
			// components.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container();
			this.zedGrapher = new ZedGraph.ZedGraphControl();
			this.SuspendLayout();
			// 
			// zedGrapher
			// 
			this.zedGrapher.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zedGrapher.Location = new System.Drawing.Point(0, 0);
			this.zedGrapher.Name = "zedGrapher";
			this.zedGrapher.ScrollGrace = 0;
			this.zedGrapher.ScrollMaxX = 0;
			this.zedGrapher.ScrollMaxY = 0;
			this.zedGrapher.ScrollMaxY2 = 0;
			this.zedGrapher.ScrollMinX = 0;
			this.zedGrapher.ScrollMinY = 0;
			this.zedGrapher.ScrollMinY2 = 0;
			// With Dock set to Fill, this size and the location are only starting values; the
			// chart tracks the client area.
			this.zedGrapher.Size = new System.Drawing.Size(492, 466);
			this.zedGrapher.TabIndex = 0;
			// 
			// GraphFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 12);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(492, 466);
			this.Controls.Add(this.zedGrapher);
			this.Name = "GraphFrm";
			this.Text = "GraphFrm";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
