/*
 * Shows details for the matches of the active finder window (FSStatic.Active) in a tool window
 * with two hand-drawn tabs on panel2: a Matches page with the main and in-overlap match lists plus
 * a drawing of the selected match, and a Selection details page listing the start and stop codons
 * of each frame inside a region. setInfo fills the lists from fsu.Finded, and showRegionResult
 * fills the codon boxes and then selects the first match in the same region. A row chosen in
 * either list ends up as the lbMainMatches selection, whose handler repaints pictureBox1 and may
 * scroll the finder window. Clicks on panel2 swap which of pnAllMatches and pnSelected is visible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FSFinder
{
	/// <summary>
	/// FormInfo に関する Summary の説明です。
	/// </summary>
	public class FormInfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Outline of the Matches tab: bottom-left, top-left, top-right, then a slant down to the
		/// baseline at y=19. panel2_MouseUp uses the same points for hit testing.
		/// </summary>
		private System.Drawing.Point[] path1 = new System.Drawing.Point[]{new System.Drawing.Point(3,19), new System.Drawing.Point(3,3), new System.Drawing.Point(90,3), new System.Drawing.Point(106,19)};
		/// <summary>
		/// Outline of the Selection details tab. It starts at x=98, inside path1's slant (90 to
		/// 106), so the tab drawn last covers the overlap.
		/// </summary>
		private System.Drawing.Point[] path2 = new System.Drawing.Point[]{new System.Drawing.Point(98,19), new System.Drawing.Point(98,3), new System.Drawing.Point(200,3), new System.Drawing.Point(216,19)};
		/// <summary>
		/// Maps each lbSelected row to its row in lbMainMatches and fsu.Finded. It is sized to
		/// Finded.Length, so it holds every overlap row even if all matches are in overlaps.
		/// </summary>
		int[] MiIdx;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel pnAllMatches;
		private System.Windows.Forms.ListBox lbMainMatches;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TextBox tbFP1Stop;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.TextBox tbF0Stop;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox tbFM1Stop;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox tbFP1Start;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox tbF0Start;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox tbFM1Start;
		private System.Windows.Forms.Panel pnSelected;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.ListBox lbSelected;
		private System.Windows.Forms.TextBox tbCount;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Splitter splitter3;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Splitter splitter4;
		private System.Windows.Forms.Splitter splitter5;
		private System.Windows.Forms.Splitter splitter6;
		private System.Windows.Forms.Splitter splitter7;
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.lbMainMatches = new System.Windows.Forms.ListBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pnAllMatches = new System.Windows.Forms.Panel();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel3 = new System.Windows.Forms.Panel();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.lbSelected = new System.Windows.Forms.ListBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.tbFP1Stop = new System.Windows.Forms.TextBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.tbF0Stop = new System.Windows.Forms.TextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.tbFM1Stop = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tbFP1Start = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tbF0Start = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tbFM1Start = new System.Windows.Forms.TextBox();
			this.pnSelected = new System.Windows.Forms.Panel();
			this.tbCount = new System.Windows.Forms.TextBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.panel5 = new System.Windows.Forms.Panel();
			this.splitter4 = new System.Windows.Forms.Splitter();
			this.splitter5 = new System.Windows.Forms.Splitter();
			this.splitter6 = new System.Windows.Forms.Splitter();
			this.splitter7 = new System.Windows.Forms.Splitter();
			this.pnAllMatches.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.pnSelected.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbMainMatches
			// 
			this.lbMainMatches.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbMainMatches.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbMainMatches.Font = new System.Drawing.Font("Tahoma", 9F);
			this.lbMainMatches.ItemHeight = 14;
			this.lbMainMatches.Location = new System.Drawing.Point(3, 18);
			this.lbMainMatches.Name = "lbMainMatches";
			this.lbMainMatches.ScrollAlwaysVisible = true;
			this.lbMainMatches.Size = new System.Drawing.Size(148, 226);
			this.lbMainMatches.TabIndex = 44;
			this.lbMainMatches.SelectedIndexChanged += new System.EventHandler(this.lbMainMatches_SelectedIndexChanged);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Font = new System.Drawing.Font("Tahoma", 9F);
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(462, 20);
			this.panel2.TabIndex = 48;
			this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseUp);
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// pnAllMatches
			// 
			this.pnAllMatches.Controls.Add(this.groupBox8);
			this.pnAllMatches.Controls.Add(this.splitter1);
			this.pnAllMatches.Controls.Add(this.panel3);
			this.pnAllMatches.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnAllMatches.Font = new System.Drawing.Font("Tahoma", 9F);
			this.pnAllMatches.Location = new System.Drawing.Point(0, 20);
			this.pnAllMatches.Name = "pnAllMatches";
			this.pnAllMatches.Size = new System.Drawing.Size(462, 352);
			this.pnAllMatches.TabIndex = 47;
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.panel1);
			this.groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox8.Font = new System.Drawing.Font("Tahoma", 9F);
			this.groupBox8.Location = new System.Drawing.Point(157, 0);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(305, 352);
			this.groupBox8.TabIndex = 52;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Match details";
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 18);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(299, 331);
			this.panel1.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.Location = new System.Drawing.Point(2, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(268, 144);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(154, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 352);
			this.splitter1.TabIndex = 53;
			this.splitter1.TabStop = false;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.splitter2);
			this.panel3.Controls.Add(this.groupBox7);
			this.panel3.Controls.Add(this.groupBox9);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Font = new System.Drawing.Font("Tahoma", 9F);
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(154, 352);
			this.panel3.TabIndex = 1;
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(0, 94);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(154, 3);
			this.splitter2.TabIndex = 52;
			this.splitter2.TabStop = false;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.lbMainMatches);
			this.groupBox7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox7.Font = new System.Drawing.Font("Tahoma", 9F);
			this.groupBox7.Location = new System.Drawing.Point(0, 94);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(154, 258);
			this.groupBox7.TabIndex = 51;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Main matches";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.lbSelected);
			this.groupBox9.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox9.Location = new System.Drawing.Point(0, 0);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(154, 94);
			this.groupBox9.TabIndex = 1;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "matches in overlaps";
			// 
			// lbSelected
			// 
			this.lbSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbSelected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbSelected.ItemHeight = 14;
			this.lbSelected.Location = new System.Drawing.Point(3, 18);
			this.lbSelected.Name = "lbSelected";
			this.lbSelected.ScrollAlwaysVisible = true;
			this.lbSelected.Size = new System.Drawing.Size(148, 72);
			this.lbSelected.TabIndex = 1;
			this.lbSelected.SelectedIndexChanged += new System.EventHandler(this.lbSelected_SelectedIndexChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.tbFP1Stop);
			this.groupBox6.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBox6.Font = new System.Drawing.Font("Tahoma", 9F);
			this.groupBox6.Location = new System.Drawing.Point(310, 0);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(152, 177);
			this.groupBox6.TabIndex = 50;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "+1 Frame stop codons";
			// 
			// tbFP1Stop
			// 
			this.tbFP1Stop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbFP1Stop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbFP1Stop.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tbFP1Stop.Location = new System.Drawing.Point(3, 18);
			this.tbFP1Stop.Multiline = true;
			this.tbFP1Stop.Name = "tbFP1Stop";
			this.tbFP1Stop.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbFP1Stop.Size = new System.Drawing.Size(146, 156);
			this.tbFP1Stop.TabIndex = 32;
			this.tbFP1Stop.Text = "";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.tbF0Stop);
			this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox5.Font = new System.Drawing.Font("Tahoma", 9F);
			this.groupBox5.Location = new System.Drawing.Point(152, 0);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(158, 177);
			this.groupBox5.TabIndex = 49;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "0 Frame stop codons";
			// 
			// tbF0Stop
			// 
			this.tbF0Stop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbF0Stop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbF0Stop.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tbF0Stop.Location = new System.Drawing.Point(3, 18);
			this.tbF0Stop.Multiline = true;
			this.tbF0Stop.Name = "tbF0Stop";
			this.tbF0Stop.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbF0Stop.Size = new System.Drawing.Size(152, 156);
			this.tbF0Stop.TabIndex = 31;
			this.tbF0Stop.Text = "";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.tbFM1Stop);
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBox4.Font = new System.Drawing.Font("Tahoma", 9F);
			this.groupBox4.Location = new System.Drawing.Point(0, 0);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(152, 177);
			this.groupBox4.TabIndex = 48;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "-1 Frame stop codons";
			// 
			// tbFM1Stop
			// 
			this.tbFM1Stop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbFM1Stop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbFM1Stop.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tbFM1Stop.Location = new System.Drawing.Point(3, 18);
			this.tbFM1Stop.Multiline = true;
			this.tbFM1Stop.Name = "tbFM1Stop";
			this.tbFM1Stop.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbFM1Stop.Size = new System.Drawing.Size(146, 156);
			this.tbFM1Stop.TabIndex = 30;
			this.tbFM1Stop.Text = "";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.tbFP1Start);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBox3.Font = new System.Drawing.Font("Tahoma", 9F);
			this.groupBox3.Location = new System.Drawing.Point(310, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(152, 172);
			this.groupBox3.TabIndex = 47;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "+1 Frame start codons";
			// 
			// tbFP1Start
			// 
			this.tbFP1Start.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbFP1Start.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbFP1Start.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tbFP1Start.Location = new System.Drawing.Point(3, 18);
			this.tbFP1Start.Multiline = true;
			this.tbFP1Start.Name = "tbFP1Start";
			this.tbFP1Start.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbFP1Start.Size = new System.Drawing.Size(146, 151);
			this.tbFP1Start.TabIndex = 29;
			this.tbFP1Start.Text = "";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.tbF0Start);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Font = new System.Drawing.Font("Tahoma", 9F);
			this.groupBox2.Location = new System.Drawing.Point(152, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(158, 172);
			this.groupBox2.TabIndex = 46;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "0 Frame start codons";
			// 
			// tbF0Start
			// 
			this.tbF0Start.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbF0Start.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbF0Start.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tbF0Start.Location = new System.Drawing.Point(3, 18);
			this.tbF0Start.Multiline = true;
			this.tbF0Start.Name = "tbF0Start";
			this.tbF0Start.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbF0Start.Size = new System.Drawing.Size(152, 151);
			this.tbF0Start.TabIndex = 28;
			this.tbF0Start.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tbFM1Start);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(152, 172);
			this.groupBox1.TabIndex = 45;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "-1 Frame start codons";
			// 
			// tbFM1Start
			// 
			this.tbFM1Start.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbFM1Start.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbFM1Start.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tbFM1Start.Location = new System.Drawing.Point(3, 18);
			this.tbFM1Start.Multiline = true;
			this.tbFM1Start.Name = "tbFM1Start";
			this.tbFM1Start.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbFM1Start.Size = new System.Drawing.Size(146, 151);
			this.tbFM1Start.TabIndex = 27;
			this.tbFM1Start.Text = "";
			// 
			// pnSelected
			// 
			this.pnSelected.Controls.Add(this.panel5);
			this.pnSelected.Controls.Add(this.splitter3);
			this.pnSelected.Controls.Add(this.panel4);
			this.pnSelected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnSelected.Font = new System.Drawing.Font("Tahoma", 9F);
			this.pnSelected.Location = new System.Drawing.Point(0, 20);
			this.pnSelected.Name = "pnSelected";
			this.pnSelected.Size = new System.Drawing.Size(462, 352);
			this.pnSelected.TabIndex = 49;
			this.pnSelected.Visible = false;
			// 
			// tbCount
			// 
			this.tbCount.BackColor = System.Drawing.Color.White;
			this.tbCount.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tbCount.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tbCount.Location = new System.Drawing.Point(0, 372);
			this.tbCount.Name = "tbCount";
			this.tbCount.ReadOnly = true;
			this.tbCount.Size = new System.Drawing.Size(462, 22);
			this.tbCount.TabIndex = 50;
			this.tbCount.Text = "";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.splitter5);
			this.panel4.Controls.Add(this.splitter4);
			this.panel4.Controls.Add(this.groupBox2);
			this.panel4.Controls.Add(this.groupBox3);
			this.panel4.Controls.Add(this.groupBox1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(462, 172);
			this.panel4.TabIndex = 51;
			// 
			// splitter3
			// 
			this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter3.Location = new System.Drawing.Point(0, 172);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(462, 3);
			this.splitter3.TabIndex = 52;
			this.splitter3.TabStop = false;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.splitter7);
			this.panel5.Controls.Add(this.splitter6);
			this.panel5.Controls.Add(this.groupBox5);
			this.panel5.Controls.Add(this.groupBox4);
			this.panel5.Controls.Add(this.groupBox6);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(0, 175);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(462, 177);
			this.panel5.TabIndex = 53;
			// 
			// splitter4
			// 
			this.splitter4.Location = new System.Drawing.Point(152, 0);
			this.splitter4.Name = "splitter4";
			this.splitter4.Size = new System.Drawing.Size(3, 172);
			this.splitter4.TabIndex = 48;
			this.splitter4.TabStop = false;
			// 
			// splitter5
			// 
			this.splitter5.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter5.Location = new System.Drawing.Point(307, 0);
			this.splitter5.Name = "splitter5";
			this.splitter5.Size = new System.Drawing.Size(3, 172);
			this.splitter5.TabIndex = 49;
			this.splitter5.TabStop = false;
			// 
			// splitter6
			// 
			this.splitter6.Location = new System.Drawing.Point(152, 0);
			this.splitter6.Name = "splitter6";
			this.splitter6.Size = new System.Drawing.Size(3, 177);
			this.splitter6.TabIndex = 51;
			this.splitter6.TabStop = false;
			// 
			// splitter7
			// 
			this.splitter7.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter7.Location = new System.Drawing.Point(307, 0);
			this.splitter7.Name = "splitter7";
			this.splitter7.Size = new System.Drawing.Size(3, 177);
			this.splitter7.TabIndex = 52;
			this.splitter7.TabStop = false;
			// 
			// FormInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(462, 394);
			this.Controls.Add(this.pnAllMatches);
			this.Controls.Add(this.pnSelected);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.tbCount);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FormInfo";
			this.ShowInTaskbar = false;
			this.pnAllMatches.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.pnSelected.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Stays null unless something assigns it, which is why Dispose checks it.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Owner is set before InitializeComponent, so the tool window is tied to the main form
		/// from the start.
		/// </summary>
		public FormInfo(Form1 owner)
		{	
			this.Owner = owner;
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Manual start position is required, otherwise Windows Forms ignores the Location set
			// next.
			this.StartPosition = FormStartPosition.Manual;
			// Aligns the right edge 10 px inside the primary monitor at y=310; e.g. a 1280 px
			// monitor and a Width of 470 give x = 1280 - 470 - 10 = 800.
			this.Location = new Point(System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width-this.Width-10,310);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
				// Tells the owner form that this window is going away, only on the disposing path
				// and before base disposal.
				FSStatic.owner.changeInfoChecked();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Resets both pages to empty. With no selected row, the Refresh makes pictureBox1_Paint
		/// clear to white and stop.
		/// </summary>
		public void initialize()
		{
			tbF0Start.Text = "";
			tbF0Stop.Text = "";
			tbFM1Start.Text = "";
			tbFM1Stop.Text = "";
			tbFP1Start.Text = "";
			tbFP1Stop.Text = "";
			lbMainMatches.Items.Clear();
			lbSelected.Items.Clear();
			tbCount.Text = "";
			// The picture box gets a fixed size again because pictureBox1_Paint grows it to fit
			// each drawn match.
			pictureBox1.Size = new Size(294,144);
			pictureBox1.Refresh();
		}

		/// <summary>
		/// Lists the active window's matches in fsu.Finded order, and in lbSelected those lying in
		/// an overlap, with MiIdx pointing each of them back to its row in lbMainMatches.
		/// </summary>
		public void setInfo()
		{
			FSUniv fsu = getCurruntFSUniv();
			// Clears first, so the form is left blank when there is no active window.
			initialize();
			if(fsu == null) return;
			// A fresh map per call; stale indices from a previous window cannot survive.
			MiIdx = new int[fsu.Finded.Length];
			for(int ii=0; ii<fsu.Finded.Length; ii++)
			{
				lbMainMatches.Items.Add(fsu.Finded[ii]);
				if(fsu.Finded[ii].match.mInfo[fsu.Finded[ii].matchindex].inOverlap)
				{
					// The current lbSelected count is the next free slot, so the rows and MiIdx
					// stay in step.
					MiIdx[lbSelected.Items.Count] = ii;
					lbSelected.Items.Add(fsu.Finded[ii]);
				}
			}
			// For example, 12 matches of which 3 lie in overlaps shows "Main matches: 12, matches
			// in overlaps: 3".
			tbCount.Text = "Main matches: " + lbMainMatches.Items.Count + ", matches in overlaps: " + lbSelected.Items.Count;
		}
		
		/// <summary>
		/// Highlights one label and returns the other to the plain control look, so exactly one
		/// appears chosen.
		/// </summary>
		private void changeColor(Label selected, Label deSelected)
		{
			selected.BackColor = Color.Cornsilk;
			selected.BorderStyle = BorderStyle.FixedSingle;
			deSelected.BackColor = SystemColors.Control;
			deSelected.BorderStyle = BorderStyle.None;
		}

	
		/// <summary>
		/// Fills the three frame columns of start and stop codons for the region start..end, then
		/// selects the first main match inside it. Does nothing when there is no active window or
		/// no codons have been computed.
		/// </summary>
		public void showRegionResult(int start, int end)
		{
			FSUniv fsu = getCurruntFSUniv();
			if(fsu == null) return;
			if(fsu.curruntCodons().SSCodons == null) return;
			// Index
			DrawCodonLine dcl = new DrawCodonLine(start, end, 100);
			//MINUS1_FRAME
			showRegionResultOne(FrameType.MINUS1_FRAME, tbFM1Start, tbFM1Stop, dcl, fsu);
			//ZERO_FRAME
			showRegionResultOne(FrameType.ZERO_FRAME, tbF0Start, tbF0Stop, dcl, fsu);
			//PLUS1_FRAME
			showRegionResultOne(FrameType.PLUS1_FRAME, tbFP1Start, tbFP1Stop, dcl, fsu);

			//show Match Result.
			showMatchRegion(dcl, fsu);
			return;
		}

		/// <summary>
		/// Lists the codons of one frame that fall in dcl, each as "displayed index: three bases".
		/// The start and stop loops share one list, which is cleared in between.
		/// </summary>
		private void showRegionResultOne(FrameType shift, TextBox boxStart, TextBox boxEnd, DrawCodonLine dcl, FSUniv fsu)
		{
			// start
			boxStart.Text = "";
			PVS.List str = new PVS.List();
			startStopCodon codonPack = fsu.getCodons(shift);
			// The break below relies on startCodons ascending by index: once a codon lies past
			// dcl.end, no later one can be in range.
			for(int ii=0; ii<codonPack.startCodonsLength; ii++)
			{
				int jj = codonPack.startCodons[ii].index;
				if(dcl.isIN(codonPack.startCodons[ii].index))
				{
					// getIndex converts the internal position to the number shown to the user;
					// getRealSeq reads the 3 bases at jj under fsu.USignal.
					str.add(fsu.getIndex(jj).ToString() +": "+ BaseCss.getRealSeq(fsu.Bases, jj, 3, fsu.USignal));
				}else
				{
					if(dcl.end < codonPack.startCodons[ii].index)
						break;
				}
			}
			// Assigning Lines replaces the box content with one codon per line.
			boxStart.Lines = (string[])str.toArray(typeof(string));
			
			//stop
			boxEnd.Text = "";
			// Reuses the same list for stop codons, so it must be emptied first.
			str.clear();
			for(int ii=0; ii<codonPack.stopCodonsLength; ii++)
			{
				int jj = codonPack.stopCodons[ii].index;
				if(dcl.isIN(codonPack.stopCodons[ii].index))
				{
					str.add(fsu.getIndex(jj).ToString() +": "+ BaseCss.getRealSeq(fsu.Bases, jj, 3, fsu.USignal));
				}else
				{
					if(dcl.end < codonPack.stopCodons[ii].index)
						break;
				}
			}
			boxEnd.Lines = (string[])str.toArray(typeof(string));
		}

		/// <summary>
		/// Draws the baseline first, then the inactive tab in a regular font, then the active tab
		/// in bold. Drawing the active tab last lets its outline cover the shared slant.
		/// </summary>
		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Pen p = new Pen(Color.Black);
			SolidBrush br2 = new SolidBrush(Color.Black);
			Graphics g = e.Graphics;
			// Baseline at y=19, the bottom of both tab outlines, across the full panel width.
			g.DrawLine(p, 0, 19, this.Width, 19);

			Font fontFoot = new Font("Tahoma", 8);
			// The y of the tabs' bottom points, where the active tab's edge is erased.
			int y = path1[0].Y;

			if(pnSelected.Visible)
			{
				drawTap(g, path1, "Matches", fontFoot);
				fontFoot = new Font("Arial", 8, FontStyle.Bold);
				drawTap(g, path2, "Selection details", fontFoot);
				// Paints over the baseline under the active tab, one pixel inside each bottom
				// corner, so the tab appears open onto the page below.
				g.DrawLine(new Pen(SystemColors.Control), path2[0].X+1, y, path2[3].X-1, y);
			}else if(pnAllMatches.Visible)
			{
				drawTap(g, path2, "Selection details", fontFoot);
				fontFoot = new Font("Arial", 8, FontStyle.Bold);
				drawTap(g, path1, "Matches", fontFoot);
				g.DrawLine(new Pen(SystemColors.Control), path1[0].X+1, y, path1[3].X-1, y);
			}
		}

		/// <summary>
		/// Draws one tab from four outline points. Every type byte is 1 (line point) and none
		/// carries the close flag, so DrawPath leaves the bottom side open while FillPath still
		/// fills the enclosed area.
		/// </summary>
		private void drawTap(Graphics g, System.Drawing.Point[] path, string text, Font font)
		{
			System.Drawing.Drawing2D.GraphicsPath gp
				= new System.Drawing.Drawing2D.GraphicsPath(path, new byte[]{1,1,1,1});
			g.FillPath(new SolidBrush(SystemColors.Control), gp);
			g.DrawPath(new Pen(Color.Black), gp);
			// Label text sits 6 px right of the tab's left edge, at y=4.
			g.DrawString(text, font, new SolidBrush(Color.Black), path[0].X+6, 4);
		}
	
		
		/// <summary>
		/// Only clicks with y between 3 and 19 and x at least 3 count. x in 3..90 picks Matches and
		/// x in 98..200 picks Selection details; clicks on the slanted gap 91..97 or past 200
		/// change nothing but still repaint.
		/// </summary>
		private void panel2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//Right/Wrong
			if(path1[1].Y > e.Y || e.Y > path1[0].Y || e.X < path1[0].X)
				return;
			//A target
			if(path1[0].X <= e.X && e.X <= path1[2].X)
			{
				pnSelected.Visible = false;
				pnAllMatches.Visible = true;
			}else if(path2[0].X <= e.X && e.X <= path2[2].X)
			{
				pnSelected.Visible = true;
				pnAllMatches.Visible = false;
			}
			// Repaints the tabs so the bold active tab follows the switch.
			panel2.Refresh();
		}

		#region match display

		/// <summary>
		/// Returns null when no finder window is active; every caller checks for that.
		/// </summary>
		public FSUniv getCurruntFSUniv()
		{
			if(FSStatic.Active == null) return null;
			return FSStatic.Active.fsu;
		}

		/// <summary>
		/// Draws the selected main match: a header box with the model picture, name and frame-shift
		/// text, then one column per match level, each stacking the matches linked to the main
		/// match 32 px apart from y=120. It ends by resizing pictureBox1 to the content, and the
		/// AutoScroll on panel1 then scrolls it.
		/// </summary>
		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(Color.White);
			if(lbMainMatches.SelectedIndex < 0) return;
			FSUniv fsu = getCurruntFSUniv();
			if(fsu == null) return;

			// brush[0] is used for text and outlines, brush[5] for position numbers and brush[6]
			// for a pseudoknot's second stem; the rest are picked by (int)FSModelType, so those
			// values must stay within 0..6.
			SolidBrush[] brush = new SolidBrush[] {
													  new SolidBrush(Color.FromArgb((int)0x00, (int)0x00, (int)0x00)),
													  new SolidBrush(Color.FromArgb((int)0xff, (int)0xcc, (int)0x00)),
													  new SolidBrush(Color.FromArgb((int)0x95, (int)0xd9, (int)0x6b)),
													  new SolidBrush(Color.FromArgb((int)0x98, (int)0xcb, (int)0xea)),
													  new SolidBrush(Color.FromArgb((int)0xfb, (int)0x73, (int)0x73)),
													  new SolidBrush(Color.FromArgb((int)0xff, (int)0x00, (int)0x00)),
													  new SolidBrush(Color.FromArgb((int)0xf3, (int)0xf2, (int)0x03))
												  };

			Font fontTitle = new Font("Tahoma", 8, FontStyle.Bold);
			Font fontSmall = new Font("Tahoma", 8);
			if(lbMainMatches.SelectedIndex < 0) return;
			UnivMatch match = fsu.Finded[lbMainMatches.SelectedIndex].match;
			UnivModel model = fsu.Finded[lbMainMatches.SelectedIndex].model;
			//image of models
			UCPaintModels.paintModels(e.Graphics, model, -1, 70, 52, 8, 15, 22);
			g.DrawString(model.name, fontSmall, brush[0], 15, 7);
			string FShift = "Frame shifting with";
			if(model.overlapFrame == FrameType.BOTH)
				FShift += " -1 frame, +1 frame";
			else if(model.overlapFrame == FrameType.MINUS1_FRAME)
				FShift += " -1 frame";
			else if(model.overlapFrame == FrameType.PLUS1_FRAME)
				FShift += " +1 frame";
			g.DrawString(FShift,
				fontSmall, brush[0], 15, 95);
			// Header width: for 3 models, 122*3 - 52 = 314; unless the name or frame text is
			// wider, that plus 30 gives 344, and the box is drawn 334 wide from x=5.
			int width = Math.Max(Math.Max(
				122*model.models.Length - 52, (int)g.MeasureString(model.name, fontSmall).Width),
				(int)g.MeasureString(FShift, fontSmall).Width)+30;
			Pen pen = new Pen(brush[0]);
			g.DrawRectangle(pen, 5, 5, width-10, 105);
			
			float x = 5;
			// Despite the name, this holds the lowest row y reached, which becomes the picture
			// height.
			float width_max = 0;
			int matchindex = fsu.Finded[lbMainMatches.SelectedIndex].matchindex;
			PVS.StemLoopBase sl = new PVS.StemLoopBase();
			for(int ii=0; ii<match.matches.Length; ii++)
			{
				FSModelType mt = model.models[ii].getModelType();
				FSUnivMatch[] matches = match.getMathcesConnectedWithMainMatch(ii, matchindex);
				float y = 120;
				// Despite the name, this holds the widest row in the current column, which sets
				// the next column's x.
				float height_max = 0;
				for(int jj=0; jj<matches.Length; jj++)
				{
					float width_i = 0;
					//Drwa one level lower seq.
					if(ii > match.mainLevel)
					{
						// For levels above the main level, shows the bases between the left
						// neighbour one level down and this match, before the match itself; the
						// end is clamped to the sequence length.
						sl = new PVS.StemLoopBase(match.matches[ii-1][matches[jj].left.start].bound.end+1, matches[jj].bound.start-1, 0);
						if(sl.end >= fsu.getSeqLength())
							sl.end = fsu.getSeqLength();
						string str = BaseCss.getRealSeq(fsu, 3, sl);
						g.DrawString(str, fontSmall, brush[0], x, y+14);
						if(sl.length() != 0)
							width_i += g.MeasureString(str, fontSmall).Width;
					}
					//No match
					if(!matches[jj].isMatched())
					{
						width_i += drawNumberAndString(g, "", fontSmall, brush[5],
							"No Match", fontTitle, brush[0],
							brush[(int)mt], x+width_i, y);
					}
					//not No match
					else if(mt == FSModelType.RNA_structure)
					{
						//For pseudoknot
						PVS.StemLoopBase bound1 = matches[jj].bound;//Varible for 5' side of stem
						// For a plain structure both variables hold the same bound; the pseudoknot
						// branch splits them into its two stems.
						PVS.StemLoopBase bound2 = matches[jj].bound;//Varible for 3' side of stem
						if(matches[jj].GetType() == typeof(Pseudoknot))
						{
							bound1 = ((Pseudoknot)matches[jj]).stem1.bound;
							bound2 = ((Pseudoknot)matches[jj]).stem2.bound;
						}
						width_i += drawNumberAndString(g, fsu.getIndex(bound1.start).ToString(), fontSmall, brush[5],
							BaseCss.getRealSeq(fsu, 3, new PVS.StemLoopBase(bound1.start, bound1.opEnd(), 0)),
							fontTitle, brush[0], brush[(int)mt],
							x+width_i, y);
						// Pseudoknot order: the 5' side of stem1, then the 5' side of stem2, then
						// the 3' side of stem1, then the 3' side of stem2, with spacers between
						// them.
						if(bound2 != bound1)
						{
							width_i += drawSpacer(g, fsu, bound1.opEnd(), bound2.start, fontSmall, brush[0], x+width_i, y+14);
							width_i += drawNumberAndString(g, fsu.getIndex(bound2.start).ToString(), fontSmall, brush[5],
								BaseCss.getRealSeq(fsu, 3, new PVS.StemLoopBase(bound2.start, bound2.opEnd(), 0)),
								fontTitle, brush[0], brush[6],
								x+width_i, y);
							width_i += drawSpacer(g, fsu, bound2.opEnd(), bound1.clEnd(), fontSmall, brush[0], x+width_i, y+14);
						}else
						{
							// Single stem: only the loop between its two sides is drawn as a
							// spacer.
							width_i += drawSpacer(g, fsu, bound1.opEnd(), bound1.clEnd(), fontSmall, brush[0], x+width_i, y+14);
						}
						width_i += drawNumberAndString(g, fsu.getIndex(bound1.clEnd()).ToString(), fontSmall, brush[5],
							BaseCss.getRealSeq(fsu, 3, new PVS.StemLoopBase(bound1.clEnd(), bound1.end, 0)),
							fontTitle, brush[0], brush[(int)mt],
							x+width_i, y);
						if(bound2 != bound1)
						{
							width_i += drawSpacer(g, fsu, bound1.end, bound2.clEnd(), fontSmall, brush[0], x+width_i, y+14);
							width_i += drawNumberAndString(g, fsu.getIndex(bound2.clEnd()).ToString(), fontSmall, brush[5],
								BaseCss.getRealSeq(fsu, 3, new PVS.StemLoopBase(bound2.clEnd(), bound2.end, 0)),
								fontTitle, brush[0], brush[6],
								x+width_i, y);
						}
					}else
					{
						width_i += drawNumberAndString(g, fsu.getIndex(matches[jj].bound.start).ToString(), fontSmall, brush[5],
							BaseCss.getRealSeq(fsu, 3, matches[jj].bound),
							fontTitle, brush[0], brush[(int)mt],
							x+width_i, y);
					}
					//Drwa one level lower seq.
					if(ii < match.mainLevel)
					{
						// For levels below the main level, shows the bases after this match up to
						// its right neighbour one level up; the start is clamped at 0.
						sl = new PVS.StemLoopBase(matches[jj].bound.end+1, match.matches[ii+1][matches[jj].right.start].bound.start-1, 0);
						if(sl.start < 0)
							sl.start = 0;
						string str = BaseCss.getRealSeq(fsu, 3, sl);
						g.DrawString(str, fontSmall, brush[0], x+width_i, y+14);
						if(sl.length() != 0)
							width_i += g.MeasureString(str, fontSmall).Width;
					}
					y += 32;
					height_max = Math.Max(height_max, width_i);
				}
				// Next column starts 5 px right of this column's widest row.
				x += height_max + 5;
				width_max = Math.Max(width_max, y);
			}
			// The width is the larger of the columns' extent and the header width; the height is
			// the lowest row reached, plus one pixel.
			pictureBox1.Size = new Size(Math.Max((int)x+1,width), (int)width_max+1);

			for(int ii=0; ii<brush.Length; ii++)
				brush[ii].Dispose();
			pen.Dispose();
			fontTitle.Dispose();
			fontSmall.Dispose();
		}

		/// <summary>
		/// Shows the gap strictly between start and end. More than 10 bases collapse to a count:
		/// start 100 and end 115 give 14 and the text " 14 nt". Otherwise the bases start+1..end-1
		/// are printed.
		/// </summary>
		private float drawSpacer(Graphics g, FSUniv fsu, int start, int end, Font font, SolidBrush brush, float x, float y)
		{
			int length = end - start - 1;
			if(length > 10)
				return drawString(g, " " + length + " nt", font, brush, x, y);
			return drawString(g, BaseCss.getRealSeq(fsu, 3, new PVS.StemLoopBase(start+1, end-1, 0)),
				font, brush, x, y);
		}

		/// <summary>
		/// Returns the drawn width so callers can advance x.
		/// </summary>
		private float drawString(Graphics g, string str, Font font, SolidBrush brush, float x, float y)
		{
			g.DrawString(str, font, brush, x, y);
			return g.MeasureString(str, font).Width;
		}

		/// <summary>
		/// Two lines: the number at y, and below it at y+14 the script on a 14 px backing strip as
		/// wide as the script. Returns the wider of the two, so the next item starts clear of both.
		/// </summary>
		private float drawNumberAndString(Graphics g,
			string number, Font numFont, SolidBrush numBrush,
			string script, Font scrFont, SolidBrush scrBrush, SolidBrush backBrush,
			float x, float y)
		{
			float width = g.MeasureString(script, scrFont).Width;
			g.FillRectangle(backBrush, x, y+14, width, 14);
			g.DrawString(number, numFont, numBrush, x, y);
			g.DrawString(script, scrFont, scrBrush, x, y+14);
			return Math.Max(g.MeasureString(number, numFont).Width, width);
		}

		#endregion

		/// <summary>
		/// Selects the first main match whose sort value lies in the region, starting the scan from
		/// the index FindArrIndex gives for dcl.start. If none is found, the current selection is
		/// kept.
		/// </summary>
		private void showMatchRegion(DrawCodonLine dcl, FSUniv fsu)
		{
			if(lbMainMatches.Items.Count == 0) return;
			// Uses the list count as the bound, which equals Finded.Length after setInfo.
			int max = lbMainMatches.Items.Count;
			int startIdx = FindArrIndex.getIndexOfArray(dcl.start, fsu.Finded);
			for(int ii=startIdx; ii<max; ii++)
			{
				int val = fsu.Finded[ii].getSortValue();
				if(dcl.isIN(val))
				{
					if(dcl.end < val) return;
					// Setting SelectedIndex fires lbMainMatches_SelectedIndexChanged, which
					// redraws the picture.
					lbMainMatches.SelectedIndex = ii;
					return;
				}
			}
		}
		private void lbMainMatches_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Repaints first, so the match drawing updates even when no finder window is active.
			pictureBox1.Refresh();
			FormUnivModelFinder selectedFUMF = FSStatic.Active;
			if(selectedFUMF == null) return;
			// Shares the chosen index with PaintFSUniv so the finder window can mark the same
			// match.
			PaintFSUniv.selectedFindedIndex = lbMainMatches.SelectedIndex;
			
			//change sentence indexing.
			// Only a selection the user makes in the lists scrolls. Under Mono a click selects the
			// row before the list is focused, while the list already holds the mouse capture.
			if(lbMainMatches.Focused || lbSelected.Focused || lbMainMatches.Capture || lbSelected.Capture)
				selectedFUMF.csb.scrollToIndexFitMiddle(
					selectedFUMF.fsu.Finded[lbMainMatches.SelectedIndex].mainMatch.bound.start);
		}
		/// <summary>
		/// Turns a click in the overlap list into a selection in the main list through MiIdx; that
		/// list's handler does the drawing and scrolling.
		/// </summary>
		private void lbSelected_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Guards against -1, which occurs when the list is cleared or nothing is selected.
			if(lbSelected.SelectedIndex < 0) return;
			lbMainMatches.SelectedIndex = MiIdx[lbSelected.SelectedIndex];	
		}
	}
}
