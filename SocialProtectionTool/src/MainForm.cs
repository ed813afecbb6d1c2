/*
 * Main window of a social protection simulation tool built on Windows Forms. A settings panel
 * collects the data set's name, author, base year and four scope questions. IronPython scripts
 * named in the application settings then build tabbed input controls, and on calculate they run
 * the model over the data set. Most screen changes tear the form down and rebuild it through
 * Reload, so each handler saves sizes, rebuilds, reruns an init script and restores the layout.
 * Script-created controls are tracked in dynamiccontrols and share one DataStorage and one
 * language object, and UpdateDataObjectForAllControls pushes their values into the data set before
 * a save, rebuild or calculation.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Configuration;
using System.Resources;
using System.Globalization;

using IronPython.Hosting;
using IronPython.Runtime.Exceptions;

using BelvaRio.DataHandler;
using BelvaRio.Forms;

namespace SocialProtectionTool
{
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Because it derives from PythonRuntimeErrorException, a PopulationException that reaches
		/// calc_Click is handled by its Python runtime error branch.
		/// </summary>
		internal class PopulationException : IronPython.Runtime.Exceptions.PythonRuntimeErrorException
		{
			public PopulationException()
			{
			}
		}
  	private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem fileitem;
		private System.Windows.Forms.MenuItem saveitem;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem de_item;
		private System.Windows.Forms.MenuItem fr_item;
		private System.Windows.Forms.MenuItem en_item;
		private System.Windows.Forms.MenuItem newDataSetitem;
		private BelvaRio.DataHandler.CurrentLanguageObject internationalization;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Every control created through a script factory, in creation order; Reload empties it
		/// because the form's controls are rebuilt.
		/// </summary>
		private System.Collections.ArrayList dynamiccontrols;
		/// <summary>
		/// The data set being edited; null until StartButton_Click creates one or openfile_Click
		/// loads one, and reset to null by newDataSetitem_Click.
		/// </summary>
		private BelvaRio.DataHandler.DataStorage dataobject;
		/// <summary>
		/// Supplies the file dialog filter string "fileFilter" from the assembly's
		/// MessageResources.
		/// </summary>
		private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("SocialProtectionTool.MessageResources",typeof(MainForm).Assembly);
		/// <summary>
		/// Set once the exit prompt has been answered, so the second FormClosing raised by
		/// Application.Exit does not ask again.
		/// </summary>
		private bool isclosing;
		private BelvaRio.DataHandler.DataStorage saved_dataobject;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem ShowItem;
		private System.Windows.Forms.Button calculate;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.ToolStrip ToolBar;
		private System.Windows.Forms.ToolStripButton SaveProject;
		private System.Windows.Forms.ToolStripButton OpenProject;
		private System.Windows.Forms.ToolStripButton NewDataSet;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton GoBack;
		private System.Windows.Forms.Panel SettingsPanel;
		private System.Windows.Forms.TextBox BaseyearBox;
		private System.Windows.Forms.TextBox AuthorBox;
		private System.Windows.Forms.TextBox DescriptionBox;
		private System.Windows.Forms.TextBox NameBox;
		private System.Windows.Forms.Label baseyearlabel;
		private System.Windows.Forms.Label authorlabel3;
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.Button StartButton;
		private System.Windows.Forms.Label headinglabel;
		private System.Windows.Forms.Label spacer;
		private System.Windows.Forms.ToolStripButton Properties;
		private System.Windows.Forms.Panel MetainfoPanel;
		private System.Windows.Forms.Label NameInfoLbl;
		private System.Windows.Forms.Label AuthorNameLbl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label Baseyear_Lbl;
		private System.Windows.Forms.Label AuthorValue_Lbl;
		private System.Windows.Forms.Label NameValueLbl;
		private System.Windows.Forms.RadioButton h_care_no;
		private System.Windows.Forms.RadioButton h_care_yes;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton cash_target;
		private System.Windows.Forms.RadioButton cash_uni;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton ben_no;
		private System.Windows.Forms.RadioButton ben_yes;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton edu_yes;
		private System.Windows.Forms.RadioButton edu_no;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.TextBox attendance_box;
		private System.Windows.Forms.Label attendance_label;
		private System.Windows.Forms.Label attendance_label2;
		private System.Windows.Forms.MenuItem exitItem;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;

		//-------------------------------- <initialization> --------------------------------------//
		public MainForm()
		{
			// Reload replaces this list at once; it is created here as well so the list is never
			// null.
			this.dynamiccontrols = new ArrayList();
			
			// Both cultures are fixed to en-US before Reload, so the first language file and the
			// designer resources do not depend on the machine's culture, and number parsing of the
			// base year uses en-US rules.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US", false);
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);


			// Closing the window by any route runs the save prompt.
			this.FormClosing += new FormClosingEventHandler(this.OnApplicationExit);

			// Reload loads the language object before InitializeComponent, so internationalization
			// is set before any handler calls UpdateDataObjectForAllControls.
			Reload();

		}

		/* Load all GUI elements from visual designer and apply the current language ressource XML file */
		private void Reload()
		{
			this.dynamiccontrols = new ArrayList();
			// The removed controls and the old container are released, since InitializeComponent
			// makes new ones.
			ArrayList oldcontrols = new ArrayList(this.Controls);
			// Clearing before disposing detaches each control from the form, and copying into
			// oldcontrols first avoids changing the collection while it is being iterated.
			this.Controls.Clear();
			foreach(Control control in oldcontrols) control.Dispose();
			if(components != null) components.Dispose();

			// Needs the thread's current UI culture, which the language menu handlers set before
			// they rebuild.
			LoadCurrentLanguageObject();
			this.InitializeComponent();
		}

		/// <summary>
		/// Releases the components container that the latest InitializeComponent created; controls
		/// still on the form are disposed by base.Dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Creates every designer control afresh and applies ComponentResourceManager resources for
		/// the current UI culture. It runs on every Reload and ChangeLanguage, so any field set
		/// here loses its earlier value and event wiring each time.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.newDataSetitem = new System.Windows.Forms.MenuItem();
			this.fileitem = new System.Windows.Forms.MenuItem();
			this.saveitem = new System.Windows.Forms.MenuItem();
			this.exitItem = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.ShowItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.fr_item = new System.Windows.Forms.MenuItem();
			this.de_item = new System.Windows.Forms.MenuItem();
			this.en_item = new System.Windows.Forms.MenuItem();
			this.calculate = new System.Windows.Forms.Button();
			this.ToolBar = new System.Windows.Forms.ToolStrip();
			this.NewDataSet = new System.Windows.Forms.ToolStripButton();
			this.OpenProject = new System.Windows.Forms.ToolStripButton();
			this.SaveProject = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.Properties = new System.Windows.Forms.ToolStripButton();
			this.GoBack = new System.Windows.Forms.ToolStripButton();
			this.SettingsPanel = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.headinglabel = new System.Windows.Forms.Label();
			this.StartButton = new System.Windows.Forms.Button();
			this.NameLabel = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.AuthorBox = new System.Windows.Forms.TextBox();
			this.DescriptionBox = new System.Windows.Forms.TextBox();
			this.NameBox = new System.Windows.Forms.TextBox();
			this.authorlabel3 = new System.Windows.Forms.Label();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.attendance_label2 = new System.Windows.Forms.Label();
			this.attendance_box = new System.Windows.Forms.TextBox();
			this.attendance_label = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.edu_yes = new System.Windows.Forms.RadioButton();
			this.edu_no = new System.Windows.Forms.RadioButton();
			this.BaseyearBox = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.h_care_yes = new System.Windows.Forms.RadioButton();
			this.h_care_no = new System.Windows.Forms.RadioButton();
			this.panel3 = new System.Windows.Forms.Panel();
			this.cash_uni = new System.Windows.Forms.RadioButton();
			this.cash_target = new System.Windows.Forms.RadioButton();
			this.baseyearlabel = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.ben_yes = new System.Windows.Forms.RadioButton();
			this.ben_no = new System.Windows.Forms.RadioButton();
			this.spacer = new System.Windows.Forms.Label();
			this.MetainfoPanel = new System.Windows.Forms.Panel();
			this.Baseyear_Lbl = new System.Windows.Forms.Label();
			this.AuthorValue_Lbl = new System.Windows.Forms.Label();
			this.NameValueLbl = new System.Windows.Forms.Label();
			this.AuthorNameLbl = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.NameInfoLbl = new System.Windows.Forms.Label();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.ToolBar.SuspendLayout();
			this.SettingsPanel.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.MetainfoPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem1,
				this.menuItem4,
				this.menuItem6});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.newDataSetitem,
				this.fileitem,
				this.saveitem,
				this.exitItem});
			resources.ApplyResources(this.menuItem1, "menuItem1");
			// 
			// newDataSetitem
			// 
			this.newDataSetitem.Index = 0;
			resources.ApplyResources(this.newDataSetitem, "newDataSetitem");
			this.newDataSetitem.Click += new System.EventHandler(this.newDataSetitem_Click);
			// 
			// fileitem
			// 
			this.fileitem.Index = 1;
			resources.ApplyResources(this.fileitem, "fileitem");
			this.fileitem.Click += new System.EventHandler(this.openfile_Click);
			// 
			// saveitem
			// 
			this.saveitem.Index = 2;
			resources.ApplyResources(this.saveitem, "saveitem");
			this.saveitem.Click += new System.EventHandler(this.save_Click);
			// 
			// exitItem
			// 
			this.exitItem.Index = 3;
			resources.ApplyResources(this.exitItem, "exitItem");
			this.exitItem.Click += new System.EventHandler(this.exitItem_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem5});
			resources.ApplyResources(this.menuItem4, "menuItem4");
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 0;
			resources.ApplyResources(this.menuItem5, "menuItem5");
			this.menuItem5.Click += new System.EventHandler(this.GoBack_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 2;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem7});
			resources.ApplyResources(this.menuItem6, "menuItem6");
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 0;
			resources.ApplyResources(this.menuItem7, "menuItem7");
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = -1;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.ShowItem});
			resources.ApplyResources(this.menuItem3, "menuItem3");
			// 
			// ShowItem
			// 
			this.ShowItem.Index = 0;
			resources.ApplyResources(this.ShowItem, "ShowItem");
			this.ShowItem.Click += new System.EventHandler(this.ShowItem_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = -1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.fr_item,
				this.de_item,
				this.en_item});
			resources.ApplyResources(this.menuItem2, "menuItem2");
			// 
			// fr_item
			// 
			this.fr_item.Index = 0;
			resources.ApplyResources(this.fr_item, "fr_item");
			this.fr_item.Click += new System.EventHandler(this.fr_item_Click);
			// 
			// de_item
			// 
			this.de_item.Index = 1;
			resources.ApplyResources(this.de_item, "de_item");
			this.de_item.Click += new System.EventHandler(this.de_item_Click);
			// 
			// en_item
			// 
			this.en_item.Index = 2;
			resources.ApplyResources(this.en_item, "en_item");
			this.en_item.Click += new System.EventHandler(this.en_item_Click);
			// 
			// calculate
			// 
			resources.ApplyResources(this.calculate, "calculate");
			this.calculate.MaximumSize = new System.Drawing.Size(75, 23);
			this.calculate.Name = "calculate";
			this.calculate.UseVisualStyleBackColor = true;
			this.calculate.Click += new System.EventHandler(this.calc_Click);
			// 
			// ToolBar
			// 
			this.ToolBar.BackColor = System.Drawing.SystemColors.MenuBar;
			this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.NewDataSet,
				this.OpenProject,
				this.SaveProject,
				this.toolStripSeparator1,
				this.Properties,
				this.GoBack});
			resources.ApplyResources(this.ToolBar, "ToolBar");
			this.ToolBar.Name = "ToolBar";
			// 
			// NewDataSet
			// 
			this.NewDataSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.NewDataSet, "NewDataSet");
			this.NewDataSet.Name = "NewDataSet";
			this.NewDataSet.Click += new System.EventHandler(this.newDataSetitem_Click);
			// 
			// OpenProject
			// 
			this.OpenProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.OpenProject, "OpenProject");
			this.OpenProject.Name = "OpenProject";
			this.OpenProject.Click += new System.EventHandler(this.openfile_Click);
			// 
			// SaveProject
			// 
			this.SaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.SaveProject, "SaveProject");
			this.SaveProject.Name = "SaveProject";
			this.SaveProject.Click += new System.EventHandler(this.save_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// Properties
			// 
			this.Properties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.Properties, "Properties");
			this.Properties.Name = "Properties";
			this.Properties.Click += new System.EventHandler(this.Properties_Click);
			// 
			// GoBack
			// 
			this.GoBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.GoBack, "GoBack");
			this.GoBack.Name = "GoBack";
			this.GoBack.Click += new System.EventHandler(this.GoBack_Click);
			// 
			// SettingsPanel
			// 
			this.SettingsPanel.Controls.Add(this.label5);
			this.SettingsPanel.Controls.Add(this.headinglabel);
			this.SettingsPanel.Controls.Add(this.StartButton);
			this.SettingsPanel.Controls.Add(this.NameLabel);
			this.SettingsPanel.Controls.Add(this.panel5);
			this.SettingsPanel.Controls.Add(this.panel6);
			resources.ApplyResources(this.SettingsPanel, "SettingsPanel");
			this.SettingsPanel.Name = "SettingsPanel";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// headinglabel
			// 
			resources.ApplyResources(this.headinglabel, "headinglabel");
			this.headinglabel.Name = "headinglabel";
			// 
			// StartButton
			// 
			resources.ApplyResources(this.StartButton, "StartButton");
			this.StartButton.Name = "StartButton";
			this.StartButton.UseVisualStyleBackColor = true;
			this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
			// 
			// NameLabel
			// 
			resources.ApplyResources(this.NameLabel, "NameLabel");
			this.NameLabel.BackColor = System.Drawing.Color.LightSteelBlue;
			this.NameLabel.Name = "NameLabel";
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel5.Controls.Add(this.AuthorBox);
			this.panel5.Controls.Add(this.DescriptionBox);
			this.panel5.Controls.Add(this.NameBox);
			this.panel5.Controls.Add(this.authorlabel3);
			this.panel5.Controls.Add(this.DescriptionLabel);
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			// 
			// AuthorBox
			// 
			resources.ApplyResources(this.AuthorBox, "AuthorBox");
			this.AuthorBox.Name = "AuthorBox";
			// 
			// DescriptionBox
			// 
			resources.ApplyResources(this.DescriptionBox, "DescriptionBox");
			this.DescriptionBox.Name = "DescriptionBox";
			// 
			// NameBox
			// 
			resources.ApplyResources(this.NameBox, "NameBox");
			this.NameBox.Name = "NameBox";
			// 
			// authorlabel3
			// 
			resources.ApplyResources(this.authorlabel3, "authorlabel3");
			this.authorlabel3.BackColor = System.Drawing.Color.LightSteelBlue;
			this.authorlabel3.Name = "authorlabel3";
			// 
			// DescriptionLabel
			// 
			resources.ApplyResources(this.DescriptionLabel, "DescriptionLabel");
			this.DescriptionLabel.BackColor = System.Drawing.Color.LightSteelBlue;
			this.DescriptionLabel.Name = "DescriptionLabel";
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel6.Controls.Add(this.label6);
			this.panel6.Controls.Add(this.label3);
			this.panel6.Controls.Add(this.label2);
			this.panel6.Controls.Add(this.label4);
			this.panel6.Controls.Add(this.attendance_label2);
			this.panel6.Controls.Add(this.attendance_box);
			this.panel6.Controls.Add(this.attendance_label);
			this.panel6.Controls.Add(this.panel1);
			this.panel6.Controls.Add(this.BaseyearBox);
			this.panel6.Controls.Add(this.panel2);
			this.panel6.Controls.Add(this.panel3);
			this.panel6.Controls.Add(this.baseyearlabel);
			this.panel6.Controls.Add(this.panel4);
			resources.ApplyResources(this.panel6, "panel6");
			this.panel6.Name = "panel6";
			this.panel6.Paint += new System.Windows.Forms.PaintEventHandler(this.panel6_Paint);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.BackColor = System.Drawing.Color.LightSteelBlue;
			this.label6.Name = "label6";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = System.Drawing.Color.LightSteelBlue;
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.LightSteelBlue;
			this.label2.Name = "label2";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = System.Drawing.Color.LightSteelBlue;
			this.label4.Name = "label4";
			// 
			// attendance_label2
			// 
			resources.ApplyResources(this.attendance_label2, "attendance_label2");
			this.attendance_label2.BackColor = System.Drawing.Color.LightSteelBlue;
			this.attendance_label2.Name = "attendance_label2";
			// 
			// attendance_box
			// 
			resources.ApplyResources(this.attendance_box, "attendance_box");
			this.attendance_box.Name = "attendance_box";
			// 
			// attendance_label
			// 
			resources.ApplyResources(this.attendance_label, "attendance_label");
			this.attendance_label.BackColor = System.Drawing.Color.LightSteelBlue;
			this.attendance_label.Name = "attendance_label";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.edu_yes);
			this.panel1.Controls.Add(this.edu_no);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// edu_yes
			// 
			resources.ApplyResources(this.edu_yes, "edu_yes");
			this.edu_yes.Name = "edu_yes";
			this.edu_yes.TabStop = true;
			this.edu_yes.UseVisualStyleBackColor = true;
			this.edu_yes.CheckedChanged += new System.EventHandler(this.edu_yes_CheckedChanged);
			// 
			// edu_no
			// 
			resources.ApplyResources(this.edu_no, "edu_no");
			this.edu_no.Name = "edu_no";
			this.edu_no.TabStop = true;
			this.edu_no.UseVisualStyleBackColor = true;
			// 
			// BaseyearBox
			// 
			resources.ApplyResources(this.BaseyearBox, "BaseyearBox");
			this.BaseyearBox.Name = "BaseyearBox";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.h_care_yes);
			this.panel2.Controls.Add(this.h_care_no);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// h_care_yes
			// 
			resources.ApplyResources(this.h_care_yes, "h_care_yes");
			this.h_care_yes.Name = "h_care_yes";
			this.h_care_yes.TabStop = true;
			this.h_care_yes.UseVisualStyleBackColor = true;
			// 
			// h_care_no
			// 
			resources.ApplyResources(this.h_care_no, "h_care_no");
			this.h_care_no.Name = "h_care_no";
			this.h_care_no.TabStop = true;
			this.h_care_no.UseVisualStyleBackColor = true;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.cash_uni);
			this.panel3.Controls.Add(this.cash_target);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// cash_uni
			// 
			resources.ApplyResources(this.cash_uni, "cash_uni");
			this.cash_uni.Name = "cash_uni";
			this.cash_uni.TabStop = true;
			this.cash_uni.UseVisualStyleBackColor = true;
			this.cash_uni.CheckedChanged += new System.EventHandler(this.cash_benefits_CheckedChanged);
			// 
			// cash_target
			// 
			resources.ApplyResources(this.cash_target, "cash_target");
			this.cash_target.Name = "cash_target";
			this.cash_target.TabStop = true;
			this.cash_target.UseVisualStyleBackColor = true;
			this.cash_target.CheckedChanged += new System.EventHandler(this.cash_benefits_CheckedChanged);
			// 
			// baseyearlabel
			// 
			resources.ApplyResources(this.baseyearlabel, "baseyearlabel");
			this.baseyearlabel.BackColor = System.Drawing.Color.LightSteelBlue;
			this.baseyearlabel.Name = "baseyearlabel";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.ben_yes);
			this.panel4.Controls.Add(this.ben_no);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// ben_yes
			// 
			resources.ApplyResources(this.ben_yes, "ben_yes");
			this.ben_yes.Name = "ben_yes";
			this.ben_yes.TabStop = true;
			this.ben_yes.UseVisualStyleBackColor = true;
			this.ben_yes.CheckedChanged += new System.EventHandler(this.ben_yes_CheckedChanged);
			// 
			// ben_no
			// 
			resources.ApplyResources(this.ben_no, "ben_no");
			this.ben_no.Name = "ben_no";
			this.ben_no.TabStop = true;
			this.ben_no.UseVisualStyleBackColor = true;
			// 
			// spacer
			// 
			resources.ApplyResources(this.spacer, "spacer");
			this.spacer.Name = "spacer";
			// 
			// MetainfoPanel
			// 
			resources.ApplyResources(this.MetainfoPanel, "MetainfoPanel");
			this.MetainfoPanel.BackColor = System.Drawing.SystemColors.Control;
			this.MetainfoPanel.Controls.Add(this.Baseyear_Lbl);
			this.MetainfoPanel.Controls.Add(this.AuthorValue_Lbl);
			this.MetainfoPanel.Controls.Add(this.NameValueLbl);
			this.MetainfoPanel.Controls.Add(this.AuthorNameLbl);
			this.MetainfoPanel.Controls.Add(this.label1);
			this.MetainfoPanel.Controls.Add(this.NameInfoLbl);
			this.MetainfoPanel.Name = "MetainfoPanel";
			// 
			// Baseyear_Lbl
			// 
			resources.ApplyResources(this.Baseyear_Lbl, "Baseyear_Lbl");
			this.Baseyear_Lbl.Name = "Baseyear_Lbl";
			// 
			// AuthorValue_Lbl
			// 
			resources.ApplyResources(this.AuthorValue_Lbl, "AuthorValue_Lbl");
			this.AuthorValue_Lbl.Name = "AuthorValue_Lbl";
			// 
			// NameValueLbl
			// 
			resources.ApplyResources(this.NameValueLbl, "NameValueLbl");
			this.NameValueLbl.Name = "NameValueLbl";
			// 
			// AuthorNameLbl
			// 
			resources.ApplyResources(this.AuthorNameLbl, "AuthorNameLbl");
			this.AuthorNameLbl.Name = "AuthorNameLbl";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// NameInfoLbl
			// 
			resources.ApplyResources(this.NameInfoLbl, "NameInfoLbl");
			this.NameInfoLbl.Name = "NameInfoLbl";
			// 
			// statusStrip1
			// 
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Name = "statusStrip1";
			// 
			// MainForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.MetainfoPanel);
			this.Controls.Add(this.spacer);
			this.Controls.Add(this.SettingsPanel);
			this.Controls.Add(this.ToolBar);
			this.Controls.Add(this.calculate);
			this.Controls.Add(this.tabControl1);
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ToolBar.ResumeLayout(false);
			this.ToolBar.PerformLayout();
			this.SettingsPanel.ResumeLayout(false);
			this.SettingsPanel.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.MetainfoPanel.ResumeLayout(false);
			this.MetainfoPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/* Load the Basic GUI elements defined in the configured init script */

		private void LoadInitData(string initfile)
		{
			// Layout is suspended for the form and for every existing tab and child so the script
			// can add many controls without relayout after each one.
			this.SuspendLayout();
			this.tabControl1.Visible = false;

			/* Suspend layout of all existing controls (e.g. sort of repaint prevention) */
			foreach(Control ctrlTabPage in this.tabControl1.Controls)
			{
				ctrlTabPage.SuspendLayout();
				foreach(Control ctrl in ctrlTabPage.Controls)
				{
					ctrl.SuspendLayout();
				}
			}

			/* Create the scripting engine and pass view (this) to it, execute the inital script */
			PythonEngine python = new PythonEngine();

			/* iterate over all exported and wrap with a factory */
			Assembly assembly = Assembly.Load("BelvaRio.Forms");
			// Only public types are scanned, and only the first DynamicControlAttribute on a type
			// is used for its global name.
			Type[] assemblyTypes = assembly.GetExportedTypes();
			for(int i = 0; i < assemblyTypes.Length; i++)
			{
				Type type = assemblyTypes[i];
				object[] attributes = type.GetCustomAttributes(typeof(DynamicControlAttribute), true);
				if(attributes.Length > 0)
				{
					DynamicControlAttribute attributeDynControl = (DynamicControlAttribute)attributes[0];
					// Each exported BelvaRio.Forms type marked with DynamicControlAttribute becomes a
					// script global under the attribute's name. Creating one through the factory
					// calls AddDynamicControl, which places it on the most recently added tab.
					python.Globals.Add(attributeDynControl.Name, ControlFactoryImpl.ForType(type, new AddControl(this.AddDynamicControl)));
				}
			}

			// Exposing the form as "tmp" lets the one-line statement below bind the script global
			// Tab to AddTab, so init scripts call Tab(id) before creating controls for that tab.
			python.Globals.Add("tmp", this);
			python.Execute("Tab=tmp.AddTab");

			string loc = Assembly.GetExecutingAssembly().Location;
			string dirname = Path.GetDirectoryName(loc);
			// The app setting holds a path relative to the executable's folder, so the same key
			// works wherever the program is installed.
			string initpath = Path.Combine(dirname, ConfigurationSettings.AppSettings[initfile]);
			python.ExecuteFile(initpath);


			/* Resume layout */
			foreach(Control ctrlTabPage in this.tabControl1.Controls)
			{
				// Tabs and controls added by the script are included, since these loops run after
				// the script.
				ctrlTabPage.ResumeLayout(true);
				ctrlTabPage.PerformLayout();

				foreach(Control ctrl in ctrlTabPage.Controls)
				{
					ctrl.ResumeLayout(true);
					ctrl.PerformLayout();
				}

			}
			
			this.ResumeLayout(true);
			this.PerformLayout();


			// Finally make changes visible again
			this.tabControl1.Visible = true;
		}

	
		private void MainForm_Load(object sender, System.EventArgs e)
		{
		
		}

		private void panel6_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			// Shown non-modally, so the main window stays usable while the disclaimer is open.
			Disclaimer disclaim = new Disclaimer();
			disclaim.Show();
		}

		private void exitItem_Click(object sender, System.EventArgs e)
		{
			// The prompt runs here and sets isclosing; Application.Exit then raises FormClosing,
			// whose call to OnApplicationExit skips the prompt.
			OnApplicationExit(sender,e);
			Application.Exit();
		}

		private void ben_yes_CheckedChanged(object sender, System.EventArgs e)
		{
			// The attendance fields serve both the benefit and the education question, so they are
			// hidden only when neither yes button is checked. For example, if edu_yes is checked
			// and ben_yes is cleared, they stay visible.
			if (ben_yes.Checked)
			{
				attendance_label.Visible = true;
				attendance_label2.Visible = true;
				attendance_box.Visible = true;
			}
			else if (!edu_yes.Checked)
			{			
				attendance_label.Visible = false;
				attendance_label2.Visible = false;
				attendance_box.Visible = false;
			}

		}

		private void edu_yes_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only edu_yes is wired, but checking edu_no unchecks edu_yes in the same panel and
			// raises this handler, so both choices are covered.
			if (edu_yes.Checked)
			{
				attendance_label.Visible = true;
				attendance_label2.Visible = true;
				attendance_box.Visible = true;
			}
			else if (!ben_yes.Checked)
			{			
				attendance_label.Visible = false;
				attendance_label2.Visible = false;
				attendance_box.Visible = false;
			}
		
		}

		private void cash_benefits_CheckedChanged(object sender, System.EventArgs e)
		{
		// Targeted cash forces the benefit answer to no and hides that question. Clearing ben_yes
		// raises ben_yes_CheckedChanged, which hides the attendance fields unless edu_yes is
		// checked. Both cash buttons are wired here, so the handler runs for the button being
		// checked and for the one being cleared.
		if (cash_target.Checked){
				if (ben_yes.Checked) ben_yes.Checked = false;
				ben_no.Checked = true;
				label6.Visible = false;
				panel4.Visible = false;	
			}
		else{
			label6.Visible = true;
			panel4.Visible = true;
			}
		}
    /* Code to exit the application, ask the user if he wants to save the current dataset */
		private void OnApplicationExit(object sender, System.EventArgs e)
		{
			// Control values are copied into the data set first, so a save chosen in the prompt
			// writes the latest edits.
			UpdateDataObjectForAllControls();

			if(this.dataobject != null && !this.isclosing)
			{
				DialogResult result =
				MessageBox.Show("There is a dataset in use. Would you like to save it? \n",
						"Social Protection Tool", 
						MessageBoxButtons.YesNo , 
						MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button1);
				if(result == DialogResult.Yes) save_Click(sender,e);
				this.isclosing = true;
			}
		}

		private void Properties_Click(object sender, System.EventArgs e)
		{
			// Reload resets sizes to the designer values, so the user's current sizes are captured
			// before it and put back after.
			System.Drawing.Size oldSizeTabControl = this.tabControl1.Size;
			System.Drawing.Size oldSizeForm = this.Size;

			UpdateDataObjectForAllControls();

			this.Reload();
			// Must follow Reload, which recreates the radio buttons unchecked. A key missing from
			// the data set leaves that question unanswered.
			this.SetPropertiesRadioButtons();
			this.Size = oldSizeForm;
			this.tabControl1.Size = oldSizeTabControl;

			// The calculate button sits 76 px in from the tab control's right edge and 60 px below
			// its height, and the info panel sits 28 px below. For a 700x400 tab control the
			// button goes to (624, 460) and the panel to (0, 428).
			calculate.Location = new System.Drawing.Point(oldSizeTabControl.Width -76, oldSizeTabControl.Height + 60);
			MetainfoPanel.Location = new System.Drawing.Point(0, oldSizeTabControl.Height + 28);

			// Reads dataobject without a null check.
			this.NameBox.Text = this.dataobject.Name;
			this.DescriptionBox.Text = this.dataobject.Description;
			this.BaseyearBox.Text = this.dataobject.StartYear.ToString();
			this.AuthorBox.Text =  this.dataobject.Author;
			attendance_box.Text = this.dataobject.SchoolAttendance.ToString();

			StartButton.Text = "Show Input data";
			calculate.Visible = false;
			
			this.MetainfoPanel.Visible = false;

			// Repeats the visibility rules of the CheckedChanged handlers, because
			// SetPropertiesRadioButtons may set the buttons before every dependent control is in
			// its final state.
			if (cash_target.Checked){
				label6.Visible = false;
				panel4.Visible = false;	
			}
			if (cash_uni.Checked){
				label6.Visible = true;
				panel4.Visible = true;
			}
			if (edu_yes.Checked || ben_yes.Checked){
			attendance_label.Visible = true;
			attendance_label2.Visible = true;
			attendance_box.Visible = true;
			}
			else{
			attendance_label.Visible = false;
			attendance_label2.Visible = false;
			attendance_box.Visible = false;
			}

		}


		private void StartButton_Click(object sender, System.EventArgs e)
		{
			// The description is optional; every other field and all four yes/no pairs must be
			// filled before any parsing.
			if(this.NameBox.Text   == "" || 
        this.BaseyearBox.Text == "" || 
        this.AuthorBox.Text   == "" ||
        (!this.edu_no.Checked && !this.edu_yes.Checked) ||
        (!this.h_care_no.Checked && !this.h_care_yes.Checked) ||
        (!this.cash_uni.Checked && !this.cash_target.Checked)||
        (!this.ben_no.Checked && !this.ben_yes.Checked))
			{
				MessageBox.Show("Please enter at least dataset name, author name, base year and all questions in the scope of the simulation.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			int baseyear = 0;
			System.Drawing.Size oldSizeTabControl = this.tabControl1.Size;
			System.Drawing.Size oldSizeForm = this.Size;
			System.Drawing.Size oldSizeSettingsPanel = this.SettingsPanel.Size;
			Assembly version = System.Reflection.Assembly.GetExecutingAssembly();
			
			//------ check validity of the baseyear -------
			try{
				// A base year that is not an int, or is out of int range, makes int.Parse throw,
				// and the user is warned without any state having changed.
				baseyear = int.Parse(this.BaseyearBox.Text);
			} catch(Exception ex) 
			{
				MessageBox.Show("Please enter a valid value for the baseyear \n", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			string dataname = this.NameBox.Text;
			string author = this.AuthorBox.Text;
			string datadescription = this.DescriptionBox.Text;
			// Stays 0 when neither edu_yes nor ben_yes is checked, whatever the attendance box
			// holds.
			int school_attendance = 0;

			try{
				if(edu_yes.Checked || ben_yes.Checked){
					school_attendance = int.Parse(this.attendance_box.Text);
					// Values below 6 are turned into an exception so they share the parse-failure
					// message. For example, 5 is rejected and 6 is accepted.
					if(school_attendance < 6){throw new System.Exception();}
				}
			} catch(Exception ex) 
			{
				MessageBox.Show("Please enter a valid value for school attendance \n", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if(this.dataobject == null)
			{
				// The simulation spans 30 years from the base year, so a base year of 2010 gives a
				// stop year of 2040. The version is the executing assembly's full name.
				this.dataobject = new BelvaRio.DataHandler.DataStorage(baseyear, (baseyear+30), author, dataname, datadescription, school_attendance);
				this.dataobject.Version = version.FullName;
			}
			else
			{
				// An existing data set keeps all its other contents; only the settings fields are
				// overwritten.
				this.dataobject.Name = this.NameBox.Text;
				this.dataobject.Description = this.DescriptionBox.Text;
				this.dataobject.StartYear = baseyear;
				this.dataobject.StopYear = (baseyear+30);
				this.dataobject.Author =  this.AuthorBox.Text;
				this.dataobject.SchoolAttendance = school_attendance;
				this.dataobject.Version = version.FullName;
			
			}
			/* Transfer the answers from the radio buttons in the properties window to the data set */
			this.GetPropertiesRadioButtonValues();
			
			this.SettingsPanel.Visible = false;

			// Rebinds any tracked controls and pulls their values before LoadInitData builds the
			// input tabs, each of which AddDynamicControl binds to dataobject.
			SetDataObjectForAllControls();
			UpdateDataObjectForAllControls();

			LoadInitData("init_gui");

			// LoadInitData changes the layout, so the sizes captured before it are put back
			// afterwards.
			this.Size = oldSizeForm;
			this.tabControl1.Size = oldSizeTabControl;
			this.SettingsPanel.Size = oldSizeSettingsPanel;

			/* reset the location of the calculate button */
			calculate.Location = new System.Drawing.Point(oldSizeTabControl.Width - 76,oldSizeTabControl.Height + 60);
			MetainfoPanel.Location = new System.Drawing.Point(0,oldSizeTabControl.Height + 28);
			
			calculate.Visible = true;
			this.tabControl1.Visible = true;
			this.Properties.Visible = true;
			this.MetainfoPanel.Visible = true;

			NameValueLbl.Text = this.dataobject.Name;
			AuthorValue_Lbl.Text = this.dataobject.Author;
			Baseyear_Lbl.Text = this.dataobject.StartYear.ToString();
			
		}
		
		/// <summary>
		/// Each answer is stored as 0 or 1 under a fixed key. An unanswered pair falls to the else
		/// branch, so a missing cash answer stores 1 and a missing benefit answer stores 1, while
		/// missing education and health answers store 0.
		/// </summary>
		private void GetPropertiesRadioButtonValues()
		{
			int btnVal;
			if(this.edu_yes.Checked){btnVal = 1;}
			else{btnVal = 0;}
			this.dataobject["basic_settings_54"] = btnVal;

			if(this.h_care_yes.Checked){btnVal = 1;}
			else{btnVal = 0;}
			this.dataobject["basic_settings_55"] = btnVal;

			if(this.cash_uni.Checked){btnVal = 0;}
			else{btnVal = 1;}
			this.dataobject["basic_settings_56"] = btnVal;

			if(this.ben_no.Checked){btnVal = 0;}
			else{btnVal = 1;}
			this.dataobject["basic_settings_30_pre"] = btnVal;

		}

		private void SetPropertiesRadioButtons()
		{
			int val;
			// Each key is read back only if present, and its value must be a boxed int for the
			// cast to work. The 0/1 mapping mirrors GetPropertiesRadioButtonValues, so a value
			// that round-trips restores the same button.
			if(this.dataobject["basic_settings_54"] != null)
			{
				val = (int)this.dataobject["basic_settings_54"];
				if(val == 1) this.edu_yes.Checked = true;
				else this.edu_no.Checked = true;
				
			}
			
			if(this.dataobject["basic_settings_55"] != null)
			{
				val = (int)this.dataobject["basic_settings_55"];
				if(val == 1) this.h_care_yes.Checked = true;
				else this.h_care_no.Checked = true;
			}

			if(this.dataobject["basic_settings_56"] != null)
			{
				val = (int)this.dataobject["basic_settings_56"];
				if(val == 0) this.cash_uni.Checked = true;
				else this.cash_target.Checked = true;

			}
			if(this.dataobject["basic_settings_30_pre"] != null)
			{
				val = (int)this.dataobject["basic_settings_30_pre"];
				if(val == 0) this.ben_no.Checked = true;
				else this.ben_yes.Checked = true;

			}

		}

		/// <summary>
		/// Returns from the results view to the input tabs by rebuilding the form and rerunning the
		/// init_gui script; the data set itself is not changed.
		/// </summary>
		private void GoBack_Click(object sender, System.EventArgs e)
		{
			System.Drawing.Size oldSizeTabControl = this.tabControl1.Size;
			System.Drawing.Size oldSizeForm = this.Size;

			this.Reload();

			this.Size = oldSizeForm;
			this.SettingsPanel.Visible = false;
			LoadInitData("init_gui");
			this.Size = oldSizeForm;
			this.tabControl1.Size = oldSizeTabControl;

			calculate.Location = new System.Drawing.Point(oldSizeTabControl.Width -76, oldSizeTabControl.Height + 60);
			calculate.Visible = true;
			MetainfoPanel.Location = new System.Drawing.Point(0, oldSizeTabControl.Height + 28);
			this.tabControl1.Size = oldSizeTabControl;
			this.Properties.Visible = true;
			this.MetainfoPanel.Visible = true;

			// Requires a non-null dataobject, as the script-built controls do.
			NameValueLbl.Text = this.dataobject.Name;
			AuthorValue_Lbl.Text = this.dataobject.Author;
			Baseyear_Lbl.Text = this.dataobject.StartYear.ToString();
		}
		
		private void ShowItem_Click(object sender, System.EventArgs e)
		{
			// Rebuilds the input tabs without restoring the saved sizes or the calculate button
			// and info panel positions that the other handlers set.
			this.Reload();
			LoadInitData("init_gui");
		}
		
		private void newDataSetitem_Click(object sender, System.EventArgs e)
		{
			if(this.dataobject != null)
			{
				UpdateDataObjectForAllControls();

				DialogResult result =
				MessageBox.Show("There is a dataset in use. Would you like to save it? \n",
						"Social Protection Tool", 
						MessageBoxButtons.YesNo , 
						MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button1);
				if(result == DialogResult.Yes) save_Click(sender,e);
			}

			// The data set is dropped whatever the answer, and Reload then brings back the blank
			// designer settings panel.
			this.dataobject = null;

			System.Drawing.Size oldSizeTabControl = this.tabControl1.Size;
			System.Drawing.Size oldSizeForm = this.Size;
			System.Drawing.Size oldSizeSettingsPanel = this.SettingsPanel.Size;
			this.Reload();

			this.Size = oldSizeForm;
			this.tabControl1.Size = oldSizeTabControl;
			this.SettingsPanel.Size = oldSizeSettingsPanel;

			calculate.Location = new System.Drawing.Point(oldSizeTabControl.Width -76, oldSizeTabControl.Height + 60);
			this.MetainfoPanel.Visible = false;
		}

		private void save_Click(object sender, System.EventArgs e)
		{
			try
			{
				Assembly version = Assembly.GetExecutingAssembly();

				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				saveFileDialog1.Filter = rm.GetString("fileFilter"); 
				// With no data set loaded, this line throws and the catch below shows the generic
				// error instead of a dialog.
				saveFileDialog1.FileName = this.dataobject.Name;

				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					// The scope answers are taken only while the settings panel shows them; a
					// rebuilt form leaves its radio buttons unchecked.
					if(this.SettingsPanel.Visible) GetPropertiesRadioButtonValues();
					this.UpdateDataObjectForAllControls();

					// Settings fields overwrite the data set only when non-empty, so after a
					// rebuild has emptied the boxes the stored values are kept. A non-numeric base
					// year or attendance throws before Save and nothing is written.
					if(this.AuthorBox.Text != "")  this.dataobject.Author = this.AuthorBox.Text;
					if(this.NameBox.Text != "") this.dataobject.Name = this.NameBox.Text;
					if(this.DescriptionBox.Text != "") this.dataobject.Description = this.DescriptionBox.Text;
					this.dataobject.Version = version.FullName;
					if(this.BaseyearBox.Text != "") 
					{
						int baseyear = int.Parse(this.BaseyearBox.Text);
						this.dataobject.StartYear = baseyear;
						this.dataobject.StopYear = (baseyear+30);
					}
					if(this.attendance_box.Text != "")
					{
						int school_attendance = int.Parse(this.attendance_box.Text);
						this.dataobject.SchoolAttendance = school_attendance;
					}
					this.dataobject.Save(saveFileDialog1.FileName);
					// Cleared only after Save returns, so a failed save leaves the modified flag
					// as it was.
					this.dataobject.IsModified = false;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("There is an error occurred", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


		public void SetDataObjectForAllControls()
		{
			// Passes the data set reference to the language object and every tracked control,
			// without reading any values from them.
			this.internationalization.DataObject = this.dataobject;
				
			foreach(DynamicControl control in dynamiccontrols)
			{
				control.Dataobject = this.dataobject;
			}
			
		}

		public void SetInternationalizationForAllControls()
		{
			foreach(DynamicControl control in dynamiccontrols)
			{
				control.Internationalization = this.internationalization;
			}
			
		}


		/// <summary>
		/// Asks each tracked control to write its current input into the data set it holds. It uses
		/// internationalization, so it must not run before LoadCurrentLanguageObject.
		/// </summary>
		public void UpdateDataObjectForAllControls()
		{
			this.internationalization.DataObject = this.dataobject;
			
			foreach(DynamicControl control in dynamiccontrols)
			{
				control.UpdateDataObject();
			}
		}
		

		private void calc_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.UpdateDataObjectForAllControls();

				bool inputDataCheck=true;


				foreach(System.Windows.Forms.Control ctrlTabPage in this.tabControl1.Controls)
				{
					foreach(System.Windows.Forms.Control ctrl in ctrlTabPage.Controls)
					{
						System.Type ctrlType = ctrl.GetType();
						// Only controls whose direct base type is DynamicControl are checked, so a
						// subclass of a subclass is not checked. One control with an error blocks
						// the calculation.
						if(ctrlType.BaseType == typeof(DynamicControl))
						{
							DynamicControl ctrl2 = (DynamicControl)ctrl;
							if (ctrl2.InputDataHasError){inputDataCheck=false;}
						}
					}
				}

				if (inputDataCheck){
					System.Drawing.Size oldSizeTabControl = this.tabControl1.Size;
					System.Drawing.Size oldSizeForm = this.Size;
					System.Drawing.Size oldSizeSettingsPanel = this.SettingsPanel.Size;
					// The input form is rebuilt with the init_gui_calc script, which defines the
					// result view, before the calculation script runs.
					this.Reload();
					this.Size = oldSizeForm;
					this.SettingsPanel.Visible = false;

					LoadInitData("init_gui_calc");
					
					PythonEngine python = new PythonEngine();
					// The calculation script gets only the data set as the global "data" and the
					// BelvaRio.DataHandler assembly; it has no access to the form.
					python.LoadAssembly(Assembly.Load("BelvaRio.DataHandler"));
					python.Globals.Add("data", this.dataobject);
					string loc = Assembly.GetExecutingAssembly().Location;
					string dirname = Path.GetDirectoryName(loc);
					// The calculation script path comes from the "init_calc" setting, relative to
					// the executable's folder like the init scripts.
					string path1 = Path.Combine(dirname, ConfigurationSettings.AppSettings["init_calc"]);		
					python.ExecuteFile(path1);

					// Runs after the script, so the result controls are bound to the data set as
					// the script left it.
					this.SetDataObjectForAllControls();
					this.tabControl1.Visible = true;
					this.menuItem4.Visible = true;
					this.menuItem5.Visible = true;
					this.calculate.Visible = false;
					this.GoBack.Visible = true;
					this.tabControl1.Size = oldSizeTabControl;
					this.SettingsPanel.Size = oldSizeSettingsPanel;
					this.MetainfoPanel.Location = new System.Drawing.Point(0, oldSizeTabControl.Height + 28);
					this.Properties.Visible = true;
					this.MetainfoPanel.Visible = true;

					NameValueLbl.Text = this.dataobject.Name;
					AuthorValue_Lbl.Text = this.dataobject.Author;
					Baseyear_Lbl.Text = this.dataobject.StartYear.ToString();
				}

				else {
					MessageBox.Show(" Calculation not yet possible.\n Please enter correctly every value of current dataset.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
		}
		catch (IronPython.Runtime.Exceptions.PythonRuntimeErrorException runtimeError)
		{
			this.menuItem4.Visible = true;
			this.menuItem5.Visible = true;
			this.calculate.Visible = false;
			this.Properties.Visible = true;
			this.GoBack.Visible = true;

			string msg = "Error by calculation \n";
			// Only the first entry of the exception's Data is appended because of the break. With
			// an empty Data the message is just the heading.
			foreach (string entry in runtimeError.Data.Keys) 
			{
				msg += runtimeError.Data[entry].ToString();
				break;
			}
	
			MessageBox.Show(msg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
			catch(System.DivideByZeroException divException)
		{
			this.menuItem4.Visible = true;
			this.menuItem5.Visible = true;
			this.calculate.Visible = false;
			this.Properties.Visible = true;
			this.GoBack.Visible = true;

			MessageBox.Show("Divide by zero not allowed!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		
		}
		
		}


		public void AddDynamicControl(DynamicControl control)
		{
			// Controls are bound to whatever dataobject is current when the script creates them,
			// so the data set must be set before LoadInitData runs.
			control.Internationalization = this.internationalization;
			control.Dataobject = this.dataobject;
			control.Dock = DockStyle.Top;
			
			dynamiccontrols.Add(control);
			this.getLastTabPage().Controls.Add(control);
			// Docked controls are laid out in reverse z-order, so putting each new control at
			// index 0 places it below the ones added before. The tab then reads top to bottom in
			// script order.
			this.getLastTabPage().Controls.SetChildIndex(control, 0);
			

		}

		public Control getLastTabPage()
		{
			// With no tab page this indexes -1 and throws, so scripts must call Tab before
			// creating any control.
			return this.tabControl1.Controls[this.tabControl1.Controls.Count -1];
		}



		public void AddTab(string id)
		{
			TabPage tabPage = new TabPage();
			
			tabPage.Location = new System.Drawing.Point(4, 22);
			tabPage.Name = id;
			tabPage.Padding = new System.Windows.Forms.Padding(3);
			tabPage.AutoScroll = true;
						
			// The id is both the tab's Name and the key of its caption in the current language
			// table, which ChangeLanguage later uses to relabel it.
			tabPage.Text = this.internationalization.Questiontable_[id].ToString();
			tabPage.UseVisualStyleBackColor = true;
			
			this.tabControl1.Controls.Add(tabPage);
		}

		private void openfile_Click(object sender, System.EventArgs e)
		{
			this.UpdateDataObjectForAllControls();		
			
			if(this.dataobject != null)
			{
				DialogResult result =
				MessageBox.Show("There is a dataset in use. Would you like to save it? \n",
						"Social Protection Tool", 
						MessageBoxButtons.YesNo , 
						MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button1);
				if(result == DialogResult.Yes) save_Click(sender,e);
			}
			
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.Filter = rm.GetString("fileFilter"); 
			try
			{
				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
			

					this.tabControl1.Visible=false;
					this.SettingsPanel.Visible = false;

					this.dataobject = DataStorage.Load(openFileDialog1.FileName);
					// A loaded data set with targeted cash (1) has its benefit answer forced to no
					// (0), matching what cash_benefits_CheckedChanged does on screen. The key must
					// hold a boxed int, or the cast throws into the catch below.
					if((int)this.dataobject["basic_settings_56"]==1){this.dataobject["basic_settings_30_pre"]=0;}
					// The shown controls belong to the previous data set and must not be bound to
					// the loaded one; Reload below builds new ones.
					this.dynamiccontrols = new ArrayList();
					
					this.SetPropertiesRadioButtons();
					SetDataObjectForAllControls();
					this.UpdateDataObjectForAllControls();

					System.Drawing.Size oldSizeTabControl = this.tabControl1.Size;
					System.Drawing.Size oldSizeForm = this.Size;
					this.Reload();

					this.Size = oldSizeForm;
					this.SettingsPanel.Visible = false;
					this.LoadInitData("init_gui");

					this.calculate.Visible = true;
					this.tabControl1.Visible = true;
					this.tabControl1.Size = oldSizeTabControl;
					this.Properties.Visible = true;
					this.calculate.Location = new System.Drawing.Point(oldSizeTabControl.Width -76, oldSizeTabControl.Height + 60);
					this.MetainfoPanel.Location = new System.Drawing.Point(0, oldSizeTabControl.Height + 28);
					this.MetainfoPanel.Visible = true;

					NameValueLbl.Text = this.dataobject.Name;
					AuthorValue_Lbl.Text = this.dataobject.Author;
					Baseyear_Lbl.Text = this.dataobject.StartYear.ToString();

					// Cleared last, because the updates above write into the loaded data set.
					this.dataobject.IsModified = false;

					
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("There is an error occurred.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		
		/// <summary>
		/// Swaps in the language object for the thread's new UI culture, relabels each child of the
		/// tab control by its Name key, and recreates the designer controls so their resources
		/// follow the new culture.
		/// </summary>
		private void ChangeLanguage()
		{
			this.LoadCurrentLanguageObject();
			this.SetInternationalizationForAllControls();
			
			foreach(System.Windows.Forms.Control ctrlTabPage in this.Controls)
			{	
				if(ctrlTabPage.GetType() != this.tabControl1.GetType()) this.Controls.Remove(ctrlTabPage);
				else
				{
					foreach(System.Windows.Forms.Control ctrl in ctrlTabPage.Controls)
					{
						ctrl.Text = this.internationalization.Questiontable_[ctrl.Name].ToString();
					}
				}
			}

			this.InitializeComponent();
			
		}

		private void de_item_Click(object sender, System.EventArgs e)
		{
			// Both cultures are set before ChangeLanguage, because LoadCurrentLanguageObject
			// builds the file name from CurrentUICulture and InitializeComponent picks resources
			// by it.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE", false);
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE", false);
			this.ChangeLanguage();
		}

		private void en_item_Click(object sender, System.EventArgs e)
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US", false);
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);
			this.ChangeLanguage();
		}

		private void fr_item_Click(object sender, System.EventArgs e)
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-Fr", false);
			Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-Fr", false);
			this.ChangeLanguage();
		}

		public void LoadCurrentLanguageObject()
		{
			string loc = Assembly.GetExecutingAssembly().Location;
			string dirname = Path.GetDirectoryName(loc);
			string languagefile = Path.Combine(dirname, ConfigurationSettings.AppSettings["internationalization_xml"]);	
			
			try
			{
				
				// The file name is the configured prefix followed by the culture name and ".xml",
				// so under German it ends in "de-DE.xml". The language object is given the current
				// data set, which may be null.
				this.internationalization = BelvaRio.DataHandler.CurrentLanguageObject.Load(languagefile+Thread.CurrentThread.CurrentUICulture+".xml");
				this.internationalization.DataObject = this.dataobject;
			}
			catch(System.InvalidOperationException ex)
			{
				// Only InvalidOperationException falls back to the en-US file; any other
				// exception, or a failure to load the fallback, propagates to the caller.
				this.internationalization = BelvaRio.DataHandler.CurrentLanguageObject.Load(languagefile+"en-US.xml");
				this.internationalization.DataObject = this.dataobject;
			}

		}

	}
}
