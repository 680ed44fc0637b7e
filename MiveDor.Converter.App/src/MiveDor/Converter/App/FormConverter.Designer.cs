namespace MiveDor.Converter.App
{
    partial class FormConverter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition3 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConverter));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBoxWebsites = new System.Windows.Forms.GroupBox();
            this.UxButtonDeleteWebsite = new Telerik.WinControls.UI.RadButton();
            this.UxLabelOnline = new Telerik.WinControls.UI.RadLabel();
            this.UxCheckBoxWebsiteOnline = new Telerik.WinControls.UI.RadCheckBox();
            this.radButton7 = new Telerik.WinControls.UI.RadButton();
            this.radButton6 = new Telerik.WinControls.UI.RadButton();
            this.radButton5 = new Telerik.WinControls.UI.RadButton();
            this.radButton4 = new Telerik.WinControls.UI.RadButton();
            this.UxButtonTestURL = new Telerik.WinControls.UI.RadButton();
            this.UxListInstances = new Telerik.WinControls.UI.RadListControl();
            this.UxButtonAddWebsite = new Telerik.WinControls.UI.RadButton();
            this.UxButtonUpdateWebsite = new Telerik.WinControls.UI.RadButton();
            this.UxTextBoxInstanceErrors = new Telerik.WinControls.UI.RadTextBox();
            this.UxTextBoxInstanceDriver = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel30 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel29 = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxInstanceDocuments = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel28 = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxInstanceUpload = new Telerik.WinControls.UI.RadTextBox();
            this.UxTextBoxInstanceUrl = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel27 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel26 = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxInstanceName = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel25 = new Telerik.WinControls.UI.RadLabel();
            this.groupBoxServices = new System.Windows.Forms.GroupBox();
            this.UxButtonStop = new Telerik.WinControls.UI.RadButton();
            this.UxTextBoxPdfConverterStatus = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel32 = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxOfficeTimeout = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel31 = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxDCStartStatus = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel23 = new Telerik.WinControls.UI.RadLabel();
            this.UxButtonRestart = new Telerik.WinControls.UI.RadButton();
            this.UxButtonSaveTimeout = new Telerik.WinControls.UI.RadButton();
            this.UxTextBoxNeeviaTimeout = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.groupBoxConverters = new System.Windows.Forms.GroupBox();
            this.UxCheckBoxBusy = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel14 = new Telerik.WinControls.UI.RadLabel();
            this.UxLabelAlreadyAdded = new Telerik.WinControls.UI.RadLabel();
            this.radButtonRefresh = new Telerik.WinControls.UI.RadButton();
            this.UxButtonDeleteConverter = new Telerik.WinControls.UI.RadButton();
            this.UxCheckBoxOnline = new Telerik.WinControls.UI.RadCheckBox();
            this.UxSpinConverterPriority = new Telerik.WinControls.UI.RadSpinEditor();
            this.UxButtonUpdate = new Telerik.WinControls.UI.RadButton();
            this.UxTextBoxPdfConverter = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel24 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel22 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel21 = new Telerik.WinControls.UI.RadLabel();
            this.radGridPdfConverter = new Telerik.WinControls.UI.RadGridView();
            this.UxButtonAddConverter = new Telerik.WinControls.UI.RadButton();
            this.UxLabelPriority = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxPcName = new Telerik.WinControls.UI.RadTextBox();
            this.UxLabelPcName = new Telerik.WinControls.UI.RadLabel();
            this.UxSpinPriority = new Telerik.WinControls.UI.RadSpinEditor();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.UxLabelConnected = new Telerik.WinControls.UI.RadLabel();
            this.UxButtonSQLtest = new Telerik.WinControls.UI.RadButton();
            this.radLabel16 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel15 = new Telerik.WinControls.UI.RadLabel();
            this.UxPassword = new Telerik.WinControls.UI.RadTextBox();
            this.UxUsername = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.UxDatabase = new Telerik.WinControls.UI.RadTextBoxControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.UxButtonResetErrors = new Telerik.WinControls.UI.RadButton();
            this.UxTextBoxConversions = new Telerik.WinControls.UI.RadTextBox();
            this.UxTextBoxErrorCount = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel34 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel33 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel18 = new Telerik.WinControls.UI.RadLabel();
            this.radGridViewJobs = new Telerik.WinControls.UI.RadGridView();
            this.radLabel20 = new Telerik.WinControls.UI.RadLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.UxCheckBoxEmailErrors = new Telerik.WinControls.UI.RadCheckBox();
            this.UxButtonSave = new Telerik.WinControls.UI.RadButton();
            this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
            this.UxCompanyName = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
            this.radTextBox2 = new Telerik.WinControls.UI.RadTextBox();
            this.UxButtonTest = new Telerik.WinControls.UI.RadButton();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.UxSMTPto = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radTextBox8 = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.UxSMTPfrom = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radTextBox6 = new Telerik.WinControls.UI.RadTextBox();
            this.UxSMTPpassword = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.UxSMTPusername = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.UxLabelSMTP = new Telerik.WinControls.UI.RadLabel();
            this.UxSMTPserver = new Telerik.WinControls.UI.RadTextBox();
            this.UxButtonNeeviaIn = new Telerik.WinControls.UI.RadButton();
            this.UxButtonConverterIn = new Telerik.WinControls.UI.RadButton();
            this.UxButtonDebugDir = new Telerik.WinControls.UI.RadButton();
            this.UxButtonNeeviaErr = new Telerik.WinControls.UI.RadButton();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxNeeviaErrorDir = new Telerik.WinControls.UI.RadTextBox();
            this.UxLabelNeeviaIn = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxNeeviaInDir = new Telerik.WinControls.UI.RadTextBox();
            this.UxLabelConverterIn = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxConverterInDir = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.UxTextBoxDebugDir = new Telerik.WinControls.UI.RadTextBox();
            this.UxListBoxLog = new System.Windows.Forms.ListBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.UxTextBoxErrorDetails = new Telerik.WinControls.UI.RadTextBoxControl();
            this.UxButtonExport = new Telerik.WinControls.UI.RadButton();
            this.UxDropDownListConverters = new Telerik.WinControls.UI.RadDropDownList();
            this.UxLabelConverters = new System.Windows.Forms.Label();
            this.UxLabelFromDate = new System.Windows.Forms.Label();
            this.UxButtonClearErrors = new Telerik.WinControls.UI.RadButton();
            this.UxDateTimePicker = new Telerik.WinControls.UI.RadDateTimePicker();
            this.UxButtonLoadErrors = new Telerik.WinControls.UI.RadButton();
            this.radGridErrors = new Telerik.WinControls.UI.RadGridView();
            this.UxButtonClose = new Telerik.WinControls.UI.RadButton();
            this._timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.UxLabelVersion = new System.Windows.Forms.Label();
            this.UxCheckBoxWait = new Telerik.WinControls.UI.RadCheckBox();
            this.UxCheckBoxDebug = new Telerik.WinControls.UI.RadCheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxWebsites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonDeleteWebsite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelOnline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxWebsiteOnline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonTestURL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxListInstances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonAddWebsite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonUpdateWebsite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxInstanceErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxInstanceDriver)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxInstanceDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxInstanceUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxInstanceUrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxInstanceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel25)).BeginInit();
            this.groupBoxServices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxPdfConverterStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxOfficeTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxDCStartStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonRestart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonSaveTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxNeeviaTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            this.groupBoxConverters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxBusy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelAlreadyAdded)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonDeleteConverter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxOnline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinConverterPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxPdfConverter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridPdfConverter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridPdfConverter.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonAddConverter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxPcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelPcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinPriority)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelConnected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonSQLtest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxDatabase)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonResetErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxConversions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxErrorCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridViewJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridViewJobs.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel20)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxEmailErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCompanyName)).BeginInit();
            this.UxCompanyName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSMTPto)).BeginInit();
            this.UxSMTPto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSMTPfrom)).BeginInit();
            this.UxSMTPfrom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSMTPpassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSMTPusername)).BeginInit();
            this.UxSMTPusername.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelSMTP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSMTPserver)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonNeeviaIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonConverterIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonDebugDir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonNeeviaErr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxNeeviaErrorDir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelNeeviaIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxNeeviaInDir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelConverterIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxConverterInDir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxDebugDir)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxErrorDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxDropDownListConverters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonClearErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxDateTimePicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonLoadErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridErrors.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxWait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxDebug)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(16, 15);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(999, 705);
            this.tabControl1.TabIndex = 34;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBoxWebsites);
            this.tabPage1.Controls.Add(this.groupBoxServices);
            this.tabPage1.Controls.Add(this.groupBoxConverters);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage1.Size = new System.Drawing.Size(991, 676);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Setup";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBoxWebsites
            // 
            this.groupBoxWebsites.Controls.Add(this.UxButtonDeleteWebsite);
            this.groupBoxWebsites.Controls.Add(this.UxLabelOnline);
            this.groupBoxWebsites.Controls.Add(this.UxCheckBoxWebsiteOnline);
            this.groupBoxWebsites.Controls.Add(this.radButton7);
            this.groupBoxWebsites.Controls.Add(this.radButton6);
            this.groupBoxWebsites.Controls.Add(this.radButton5);
            this.groupBoxWebsites.Controls.Add(this.radButton4);
            this.groupBoxWebsites.Controls.Add(this.UxButtonTestURL);
            this.groupBoxWebsites.Controls.Add(this.UxListInstances);
            this.groupBoxWebsites.Controls.Add(this.UxButtonAddWebsite);
            this.groupBoxWebsites.Controls.Add(this.UxButtonUpdateWebsite);
            this.groupBoxWebsites.Controls.Add(this.UxTextBoxInstanceErrors);
            this.groupBoxWebsites.Controls.Add(this.UxTextBoxInstanceDriver);
            this.groupBoxWebsites.Controls.Add(this.radLabel30);
            this.groupBoxWebsites.Controls.Add(this.radLabel29);
            this.groupBoxWebsites.Controls.Add(this.UxTextBoxInstanceDocuments);
            this.groupBoxWebsites.Controls.Add(this.radLabel28);
            this.groupBoxWebsites.Controls.Add(this.UxTextBoxInstanceUpload);
            this.groupBoxWebsites.Controls.Add(this.UxTextBoxInstanceUrl);
            this.groupBoxWebsites.Controls.Add(this.radLabel27);
            this.groupBoxWebsites.Controls.Add(this.radLabel26);
            this.groupBoxWebsites.Controls.Add(this.UxTextBoxInstanceName);
            this.groupBoxWebsites.Controls.Add(this.radLabel25);
            this.groupBoxWebsites.Enabled = false;
            this.groupBoxWebsites.Location = new System.Drawing.Point(8, 407);
            this.groupBoxWebsites.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxWebsites.Name = "groupBoxWebsites";
            this.groupBoxWebsites.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxWebsites.Size = new System.Drawing.Size(972, 258);
            this.groupBoxWebsites.TabIndex = 66;
            this.groupBoxWebsites.TabStop = false;
            this.groupBoxWebsites.Text = "Skyline Websites";
            // 
            // UxButtonDeleteWebsite
            // 
            this.UxButtonDeleteWebsite.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonDeleteWebsite.Enabled = false;
            this.UxButtonDeleteWebsite.Location = new System.Drawing.Point(879, 20);
            this.UxButtonDeleteWebsite.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonDeleteWebsite.Name = "UxButtonDeleteWebsite";
            this.UxButtonDeleteWebsite.RootElement.ControlBounds = new System.Drawing.Rectangle(879, 20, 137, 30);
            this.UxButtonDeleteWebsite.RootElement.Enabled = false;
            this.UxButtonDeleteWebsite.Size = new System.Drawing.Size(85, 30);
            this.UxButtonDeleteWebsite.TabIndex = 69;
            this.UxButtonDeleteWebsite.Text = "Delete";
            this.UxButtonDeleteWebsite.Click += new System.EventHandler(this.UxButtonDeleteWebsite_Click);
            // 
            // UxLabelOnline
            // 
            this.UxLabelOnline.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxLabelOnline.Location = new System.Drawing.Point(709, 23);
            this.UxLabelOnline.Margin = new System.Windows.Forms.Padding(4);
            this.UxLabelOnline.Name = "UxLabelOnline";
            this.UxLabelOnline.RootElement.ControlBounds = new System.Drawing.Rectangle(709, 23, 125, 22);
            this.UxLabelOnline.Size = new System.Drawing.Size(48, 22);
            this.UxLabelOnline.TabIndex = 54;
            this.UxLabelOnline.Text = "Online";
            // 
            // UxCheckBoxWebsiteOnline
            // 
            this.UxCheckBoxWebsiteOnline.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxCheckBoxWebsiteOnline.Location = new System.Drawing.Point(769, 23);
            this.UxCheckBoxWebsiteOnline.Margin = new System.Windows.Forms.Padding(4);
            this.UxCheckBoxWebsiteOnline.Name = "UxCheckBoxWebsiteOnline";
            this.UxCheckBoxWebsiteOnline.RootElement.ControlBounds = new System.Drawing.Rectangle(769, 23, 125, 22);
            this.UxCheckBoxWebsiteOnline.RootElement.StretchHorizontally = true;
            this.UxCheckBoxWebsiteOnline.RootElement.StretchVertically = true;
            this.UxCheckBoxWebsiteOnline.Size = new System.Drawing.Size(20, 18);
            this.UxCheckBoxWebsiteOnline.TabIndex = 59;
            this.UxCheckBoxWebsiteOnline.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UxCheckBoxWebsiteOnline_MouseUp);
            // 
            // radButton7
            // 
            this.radButton7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radButton7.Location = new System.Drawing.Point(803, 166);
            this.radButton7.Margin = new System.Windows.Forms.Padding(4);
            this.radButton7.Name = "radButton7";
            this.radButton7.RootElement.ControlBounds = new System.Drawing.Rectangle(803, 166, 137, 30);
            this.radButton7.Size = new System.Drawing.Size(61, 30);
            this.radButton7.TabIndex = 68;
            this.radButton7.Text = "Test";
            this.radButton7.Click += new System.EventHandler(this.radButton7_Click);
            // 
            // radButton6
            // 
            this.radButton6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radButton6.Location = new System.Drawing.Point(803, 129);
            this.radButton6.Margin = new System.Windows.Forms.Padding(4);
            this.radButton6.Name = "radButton6";
            this.radButton6.RootElement.ControlBounds = new System.Drawing.Rectangle(803, 129, 137, 30);
            this.radButton6.Size = new System.Drawing.Size(61, 30);
            this.radButton6.TabIndex = 67;
            this.radButton6.Text = "Test";
            this.radButton6.Click += new System.EventHandler(this.radButton6_Click);
            // 
            // radButton5
            // 
            this.radButton5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radButton5.Location = new System.Drawing.Point(803, 92);
            this.radButton5.Margin = new System.Windows.Forms.Padding(4);
            this.radButton5.Name = "radButton5";
            this.radButton5.RootElement.ControlBounds = new System.Drawing.Rectangle(803, 92, 137, 30);
            this.radButton5.Size = new System.Drawing.Size(61, 30);
            this.radButton5.TabIndex = 66;
            this.radButton5.Text = "Test";
            this.radButton5.Click += new System.EventHandler(this.radButton5_Click);
            // 
            // radButton4
            // 
            this.radButton4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radButton4.Location = new System.Drawing.Point(803, 203);
            this.radButton4.Margin = new System.Windows.Forms.Padding(4);
            this.radButton4.Name = "radButton4";
            this.radButton4.RootElement.ControlBounds = new System.Drawing.Rectangle(803, 203, 137, 30);
            this.radButton4.Size = new System.Drawing.Size(61, 30);
            this.radButton4.TabIndex = 65;
            this.radButton4.Text = "Test";
            this.radButton4.Click += new System.EventHandler(this.radButton4_Click);
            // 
            // UxButtonTestURL
            // 
            this.UxButtonTestURL.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonTestURL.Location = new System.Drawing.Point(803, 55);
            this.UxButtonTestURL.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonTestURL.Name = "UxButtonTestURL";
            this.UxButtonTestURL.RootElement.ControlBounds = new System.Drawing.Rectangle(803, 55, 137, 30);
            this.UxButtonTestURL.Size = new System.Drawing.Size(61, 30);
            this.UxButtonTestURL.TabIndex = 64;
            this.UxButtonTestURL.Text = "Test";
            this.UxButtonTestURL.Click += new System.EventHandler(this.UxButtonTestURL_Click);
            // 
            // UxListInstances
            // 
            this.UxListInstances.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxListInstances.Location = new System.Drawing.Point(15, 23);
            this.UxListInstances.Margin = new System.Windows.Forms.Padding(4);
            this.UxListInstances.Name = "UxListInstances";
            this.UxListInstances.RootElement.ControlBounds = new System.Drawing.Rectangle(15, 23, 150, 118);
            this.UxListInstances.Size = new System.Drawing.Size(208, 226);
            this.UxListInstances.TabIndex = 63;
            this.UxListInstances.Text = "radListControl1";
            this.UxListInstances.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.UxListInstances_SelectedIndexChanged);
            // 
            // UxButtonAddWebsite
            // 
            this.UxButtonAddWebsite.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonAddWebsite.Enabled = false;
            this.UxButtonAddWebsite.Location = new System.Drawing.Point(803, 20);
            this.UxButtonAddWebsite.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonAddWebsite.Name = "UxButtonAddWebsite";
            this.UxButtonAddWebsite.RootElement.ControlBounds = new System.Drawing.Rectangle(803, 20, 137, 30);
            this.UxButtonAddWebsite.RootElement.Enabled = false;
            this.UxButtonAddWebsite.Size = new System.Drawing.Size(61, 30);
            this.UxButtonAddWebsite.TabIndex = 62;
            this.UxButtonAddWebsite.Text = "Add";
            this.UxButtonAddWebsite.Click += new System.EventHandler(this.UxButtonAddWebsite_Click);
            // 
            // UxButtonUpdateWebsite
            // 
            this.UxButtonUpdateWebsite.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonUpdateWebsite.Enabled = false;
            this.UxButtonUpdateWebsite.Location = new System.Drawing.Point(879, 202);
            this.UxButtonUpdateWebsite.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonUpdateWebsite.Name = "UxButtonUpdateWebsite";
            this.UxButtonUpdateWebsite.RootElement.ControlBounds = new System.Drawing.Rectangle(879, 202, 137, 30);
            this.UxButtonUpdateWebsite.RootElement.Enabled = false;
            this.UxButtonUpdateWebsite.Size = new System.Drawing.Size(85, 30);
            this.UxButtonUpdateWebsite.TabIndex = 61;
            this.UxButtonUpdateWebsite.Text = "Update";
            this.UxButtonUpdateWebsite.Click += new System.EventHandler(this.UxButtonUpdateWebsite_Click);
            // 
            // UxTextBoxInstanceErrors
            // 
            this.UxTextBoxInstanceErrors.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxInstanceErrors.Location = new System.Drawing.Point(440, 132);
            this.UxTextBoxInstanceErrors.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxInstanceErrors.Name = "UxTextBoxInstanceErrors";
            this.UxTextBoxInstanceErrors.RootElement.ControlBounds = new System.Drawing.Rectangle(440, 132, 125, 25);
            this.UxTextBoxInstanceErrors.RootElement.StretchVertically = true;
            this.UxTextBoxInstanceErrors.Size = new System.Drawing.Size(355, 25);
            this.UxTextBoxInstanceErrors.TabIndex = 59;
            this.UxTextBoxInstanceErrors.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxTextBoxInstanceErrors_KeyUp);
            this.UxTextBoxInstanceErrors.Leave += new System.EventHandler(this.UxTextBoxInstanceErrors_Leave);
            // 
            // UxTextBoxInstanceDriver
            // 
            this.UxTextBoxInstanceDriver.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxInstanceDriver.Location = new System.Drawing.Point(440, 169);
            this.UxTextBoxInstanceDriver.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxInstanceDriver.Name = "UxTextBoxInstanceDriver";
            this.UxTextBoxInstanceDriver.RootElement.ControlBounds = new System.Drawing.Rectangle(440, 169, 125, 25);
            this.UxTextBoxInstanceDriver.RootElement.StretchVertically = true;
            this.UxTextBoxInstanceDriver.Size = new System.Drawing.Size(355, 25);
            this.UxTextBoxInstanceDriver.TabIndex = 58;
            this.UxTextBoxInstanceDriver.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxTextBoxInstanceDriver_KeyUp);
            this.UxTextBoxInstanceDriver.Leave += new System.EventHandler(this.UxTextBoxInstanceDriver_Leave);
            // 
            // radLabel30
            // 
            this.radLabel30.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel30.Location = new System.Drawing.Point(276, 170);
            this.radLabel30.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel30.Name = "radLabel30";
            this.radLabel30.RootElement.ControlBounds = new System.Drawing.Rectangle(276, 170, 125, 22);
            this.radLabel30.Size = new System.Drawing.Size(141, 22);
            this.radLabel30.TabIndex = 60;
            this.radLabel30.Text = "Driver Upload  Folder";
            // 
            // radLabel29
            // 
            this.radLabel29.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel29.Location = new System.Drawing.Point(276, 133);
            this.radLabel29.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel29.Name = "radLabel29";
            this.radLabel29.RootElement.ControlBounds = new System.Drawing.Rectangle(276, 133, 125, 22);
            this.radLabel29.Size = new System.Drawing.Size(87, 22);
            this.radLabel29.TabIndex = 59;
            this.radLabel29.Text = "Errors Folder";
            // 
            // UxTextBoxInstanceDocuments
            // 
            this.UxTextBoxInstanceDocuments.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxInstanceDocuments.Location = new System.Drawing.Point(440, 95);
            this.UxTextBoxInstanceDocuments.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxInstanceDocuments.Name = "UxTextBoxInstanceDocuments";
            this.UxTextBoxInstanceDocuments.RootElement.ControlBounds = new System.Drawing.Rectangle(440, 95, 125, 25);
            this.UxTextBoxInstanceDocuments.RootElement.StretchVertically = true;
            this.UxTextBoxInstanceDocuments.Size = new System.Drawing.Size(355, 25);
            this.UxTextBoxInstanceDocuments.TabIndex = 57;
            this.UxTextBoxInstanceDocuments.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxTextBoxInstanceDocuments_KeyUp);
            this.UxTextBoxInstanceDocuments.Leave += new System.EventHandler(this.UxTextBoxInstanceDocuments_Leave);
            // 
            // radLabel28
            // 
            this.radLabel28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel28.Location = new System.Drawing.Point(276, 96);
            this.radLabel28.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel28.Name = "radLabel28";
            this.radLabel28.RootElement.ControlBounds = new System.Drawing.Rectangle(276, 96, 125, 22);
            this.radLabel28.Size = new System.Drawing.Size(134, 22);
            this.radLabel28.TabIndex = 58;
            this.radLabel28.Text = "Documemnts Folder";
            // 
            // UxTextBoxInstanceUpload
            // 
            this.UxTextBoxInstanceUpload.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxInstanceUpload.Location = new System.Drawing.Point(440, 206);
            this.UxTextBoxInstanceUpload.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxInstanceUpload.Name = "UxTextBoxInstanceUpload";
            this.UxTextBoxInstanceUpload.RootElement.ControlBounds = new System.Drawing.Rectangle(440, 206, 125, 25);
            this.UxTextBoxInstanceUpload.RootElement.StretchVertically = true;
            this.UxTextBoxInstanceUpload.Size = new System.Drawing.Size(355, 25);
            this.UxTextBoxInstanceUpload.TabIndex = 56;
            this.UxTextBoxInstanceUpload.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxTextBoxInstanceUpload_KeyUp);
            this.UxTextBoxInstanceUpload.Leave += new System.EventHandler(this.UxTextBoxInstanceUpload_Leave);
            // 
            // UxTextBoxInstanceUrl
            // 
            this.UxTextBoxInstanceUrl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxInstanceUrl.Location = new System.Drawing.Point(440, 58);
            this.UxTextBoxInstanceUrl.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxInstanceUrl.Name = "UxTextBoxInstanceUrl";
            this.UxTextBoxInstanceUrl.RootElement.ControlBounds = new System.Drawing.Rectangle(440, 58, 125, 25);
            this.UxTextBoxInstanceUrl.RootElement.StretchVertically = true;
            this.UxTextBoxInstanceUrl.Size = new System.Drawing.Size(355, 25);
            this.UxTextBoxInstanceUrl.TabIndex = 54;
            this.UxTextBoxInstanceUrl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxTextBoxInstanceUrl_KeyUp);
            this.UxTextBoxInstanceUrl.Leave += new System.EventHandler(this.UxTextBoxInstanceUrl_Leave);
            this.UxTextBoxInstanceUrl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UxTextBoxInstanceUrl_MouseUp);
            // 
            // radLabel27
            // 
            this.radLabel27.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel27.Location = new System.Drawing.Point(276, 206);
            this.radLabel27.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel27.Name = "radLabel27";
            this.radLabel27.RootElement.ControlBounds = new System.Drawing.Rectangle(276, 206, 125, 22);
            this.radLabel27.Size = new System.Drawing.Size(96, 22);
            this.radLabel27.TabIndex = 57;
            this.radLabel27.Text = "Upload Folder";
            // 
            // radLabel26
            // 
            this.radLabel26.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel26.Location = new System.Drawing.Point(276, 59);
            this.radLabel26.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel26.Name = "radLabel26";
            this.radLabel26.RootElement.ControlBounds = new System.Drawing.Rectangle(276, 59, 125, 22);
            this.radLabel26.Size = new System.Drawing.Size(86, 22);
            this.radLabel26.TabIndex = 55;
            this.radLabel26.Text = "Website URL";
            // 
            // UxTextBoxInstanceName
            // 
            this.UxTextBoxInstanceName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxInstanceName.Location = new System.Drawing.Point(440, 22);
            this.UxTextBoxInstanceName.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxInstanceName.Name = "UxTextBoxInstanceName";
            this.UxTextBoxInstanceName.RootElement.ControlBounds = new System.Drawing.Rectangle(440, 22, 125, 25);
            this.UxTextBoxInstanceName.RootElement.StretchVertically = true;
            this.UxTextBoxInstanceName.Size = new System.Drawing.Size(172, 25);
            this.UxTextBoxInstanceName.TabIndex = 52;
            this.UxTextBoxInstanceName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxTextBoxInstanceName_KeyUp);
            // 
            // radLabel25
            // 
            this.radLabel25.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel25.Location = new System.Drawing.Point(276, 23);
            this.radLabel25.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel25.Name = "radLabel25";
            this.radLabel25.RootElement.ControlBounds = new System.Drawing.Rectangle(276, 23, 125, 22);
            this.radLabel25.Size = new System.Drawing.Size(99, 22);
            this.radLabel25.TabIndex = 53;
            this.radLabel25.Text = "Website Name";
            // 
            // groupBoxServices
            // 
            this.groupBoxServices.Controls.Add(this.UxButtonStop);
            this.groupBoxServices.Controls.Add(this.UxTextBoxPdfConverterStatus);
            this.groupBoxServices.Controls.Add(this.radLabel32);
            this.groupBoxServices.Controls.Add(this.UxTextBoxOfficeTimeout);
            this.groupBoxServices.Controls.Add(this.radLabel31);
            this.groupBoxServices.Controls.Add(this.UxTextBoxDCStartStatus);
            this.groupBoxServices.Controls.Add(this.radLabel23);
            this.groupBoxServices.Controls.Add(this.UxButtonRestart);
            this.groupBoxServices.Controls.Add(this.UxButtonSaveTimeout);
            this.groupBoxServices.Controls.Add(this.UxTextBoxNeeviaTimeout);
            this.groupBoxServices.Controls.Add(this.radLabel9);
            this.groupBoxServices.Enabled = false;
            this.groupBoxServices.Location = new System.Drawing.Point(421, 7);
            this.groupBoxServices.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxServices.Name = "groupBoxServices";
            this.groupBoxServices.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxServices.Size = new System.Drawing.Size(559, 167);
            this.groupBoxServices.TabIndex = 65;
            this.groupBoxServices.TabStop = false;
            this.groupBoxServices.Text = "Services and Timeouts";
            // 
            // UxButtonStop
            // 
            this.UxButtonStop.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonStop.Location = new System.Drawing.Point(489, 58);
            this.UxButtonStop.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonStop.Name = "UxButtonStop";
            this.UxButtonStop.RootElement.ControlBounds = new System.Drawing.Rectangle(489, 58, 137, 30);
            this.UxButtonStop.Size = new System.Drawing.Size(61, 25);
            this.UxButtonStop.TabIndex = 69;
            this.UxButtonStop.Text = "Stop";
            this.UxButtonStop.Click += new System.EventHandler(this.UxButtonStop_Click);
            // 
            // UxTextBoxPdfConverterStatus
            // 
            this.UxTextBoxPdfConverterStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxPdfConverterStatus.Location = new System.Drawing.Point(247, 58);
            this.UxTextBoxPdfConverterStatus.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxPdfConverterStatus.Name = "UxTextBoxPdfConverterStatus";
            this.UxTextBoxPdfConverterStatus.ReadOnly = true;
            this.UxTextBoxPdfConverterStatus.RootElement.ControlBounds = new System.Drawing.Rectangle(247, 58, 125, 25);
            this.UxTextBoxPdfConverterStatus.RootElement.StretchVertically = true;
            this.UxTextBoxPdfConverterStatus.Size = new System.Drawing.Size(235, 25);
            this.UxTextBoxPdfConverterStatus.TabIndex = 71;
            // 
            // radLabel32
            // 
            this.radLabel32.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel32.Location = new System.Drawing.Point(8, 59);
            this.radLabel32.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel32.Name = "radLabel32";
            this.radLabel32.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 59, 125, 22);
            this.radLabel32.Size = new System.Drawing.Size(193, 22);
            this.radLabel32.TabIndex = 70;
            this.radLabel32.Text = "Skyline PDF Converter Service";
            // 
            // UxTextBoxOfficeTimeout
            // 
            this.UxTextBoxOfficeTimeout.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxOfficeTimeout.Location = new System.Drawing.Point(356, 100);
            this.UxTextBoxOfficeTimeout.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxOfficeTimeout.Name = "UxTextBoxOfficeTimeout";
            this.UxTextBoxOfficeTimeout.RootElement.ControlBounds = new System.Drawing.Rectangle(356, 100, 125, 25);
            this.UxTextBoxOfficeTimeout.RootElement.StretchVertically = true;
            this.UxTextBoxOfficeTimeout.Size = new System.Drawing.Size(52, 25);
            this.UxTextBoxOfficeTimeout.TabIndex = 72;
            this.UxTextBoxOfficeTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // radLabel31
            // 
            this.radLabel31.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel31.Location = new System.Drawing.Point(8, 100);
            this.radLabel31.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel31.Name = "radLabel31";
            this.radLabel31.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 100, 125, 22);
            this.radLabel31.Size = new System.Drawing.Size(309, 22);
            this.radLabel31.TabIndex = 71;
            this.radLabel31.Text = "Office Applications Timeout (default 15 minutes)";
            // 
            // UxTextBoxDCStartStatus
            // 
            this.UxTextBoxDCStartStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxDCStartStatus.Location = new System.Drawing.Point(247, 26);
            this.UxTextBoxDCStartStatus.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxDCStartStatus.Name = "UxTextBoxDCStartStatus";
            this.UxTextBoxDCStartStatus.ReadOnly = true;
            this.UxTextBoxDCStartStatus.RootElement.ControlBounds = new System.Drawing.Rectangle(247, 26, 125, 25);
            this.UxTextBoxDCStartStatus.RootElement.StretchVertically = true;
            this.UxTextBoxDCStartStatus.Size = new System.Drawing.Size(235, 25);
            this.UxTextBoxDCStartStatus.TabIndex = 70;
            // 
            // radLabel23
            // 
            this.radLabel23.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel23.Location = new System.Drawing.Point(8, 27);
            this.radLabel23.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel23.Name = "radLabel23";
            this.radLabel23.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 27, 125, 22);
            this.radLabel23.Size = new System.Drawing.Size(198, 22);
            this.radLabel23.TabIndex = 69;
            this.radLabel23.Text = "Document Converter (DCStart)";
            // 
            // UxButtonRestart
            // 
            this.UxButtonRestart.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonRestart.Enabled = false;
            this.UxButtonRestart.Location = new System.Drawing.Point(489, 26);
            this.UxButtonRestart.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonRestart.Name = "UxButtonRestart";
            this.UxButtonRestart.RootElement.ControlBounds = new System.Drawing.Rectangle(489, 26, 137, 30);
            this.UxButtonRestart.Size = new System.Drawing.Size(61, 25);
            this.UxButtonRestart.TabIndex = 68;
            this.UxButtonRestart.Text = "Restart";
            this.UxButtonRestart.Click += new System.EventHandler(this.UxButtonRestart_Click);
            // 
            // UxButtonSaveTimeout
            // 
            this.UxButtonSaveTimeout.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonSaveTimeout.Location = new System.Drawing.Point(489, 128);
            this.UxButtonSaveTimeout.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonSaveTimeout.Name = "UxButtonSaveTimeout";
            this.UxButtonSaveTimeout.RootElement.ControlBounds = new System.Drawing.Rectangle(489, 128, 137, 30);
            this.UxButtonSaveTimeout.Size = new System.Drawing.Size(61, 30);
            this.UxButtonSaveTimeout.TabIndex = 67;
            this.UxButtonSaveTimeout.Text = "Save";
            this.UxButtonSaveTimeout.Click += new System.EventHandler(this.UxButtonSaveTimeout_Click);
            // 
            // UxTextBoxNeeviaTimeout
            // 
            this.UxTextBoxNeeviaTimeout.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxNeeviaTimeout.Location = new System.Drawing.Point(356, 130);
            this.UxTextBoxNeeviaTimeout.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxNeeviaTimeout.Name = "UxTextBoxNeeviaTimeout";
            this.UxTextBoxNeeviaTimeout.RootElement.ControlBounds = new System.Drawing.Rectangle(356, 130, 125, 25);
            this.UxTextBoxNeeviaTimeout.RootElement.StretchVertically = true;
            this.UxTextBoxNeeviaTimeout.Size = new System.Drawing.Size(52, 25);
            this.UxTextBoxNeeviaTimeout.TabIndex = 65;
            this.UxTextBoxNeeviaTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // radLabel9
            // 
            this.radLabel9.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel9.Location = new System.Drawing.Point(8, 132);
            this.radLabel9.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 132, 125, 22);
            this.radLabel9.Size = new System.Drawing.Size(314, 22);
            this.radLabel9.TabIndex = 66;
            this.radLabel9.Text = "Document Converter Timeout (default 7 minutes)";
            // 
            // groupBoxConverters
            // 
            this.groupBoxConverters.Controls.Add(this.UxCheckBoxBusy);
            this.groupBoxConverters.Controls.Add(this.radLabel14);
            this.groupBoxConverters.Controls.Add(this.UxLabelAlreadyAdded);
            this.groupBoxConverters.Controls.Add(this.radButtonRefresh);
            this.groupBoxConverters.Controls.Add(this.UxButtonDeleteConverter);
            this.groupBoxConverters.Controls.Add(this.UxCheckBoxOnline);
            this.groupBoxConverters.Controls.Add(this.UxSpinConverterPriority);
            this.groupBoxConverters.Controls.Add(this.UxButtonUpdate);
            this.groupBoxConverters.Controls.Add(this.UxTextBoxPdfConverter);
            this.groupBoxConverters.Controls.Add(this.radLabel24);
            this.groupBoxConverters.Controls.Add(this.radLabel22);
            this.groupBoxConverters.Controls.Add(this.radLabel21);
            this.groupBoxConverters.Controls.Add(this.radGridPdfConverter);
            this.groupBoxConverters.Controls.Add(this.UxButtonAddConverter);
            this.groupBoxConverters.Controls.Add(this.UxLabelPriority);
            this.groupBoxConverters.Controls.Add(this.UxTextBoxPcName);
            this.groupBoxConverters.Controls.Add(this.UxLabelPcName);
            this.groupBoxConverters.Controls.Add(this.UxSpinPriority);
            this.groupBoxConverters.Enabled = false;
            this.groupBoxConverters.Location = new System.Drawing.Point(8, 182);
            this.groupBoxConverters.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxConverters.Name = "groupBoxConverters";
            this.groupBoxConverters.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxConverters.Size = new System.Drawing.Size(972, 217);
            this.groupBoxConverters.TabIndex = 46;
            this.groupBoxConverters.TabStop = false;
            this.groupBoxConverters.Text = "PDF Converters";
            // 
            // UxCheckBoxBusy
            // 
            this.UxCheckBoxBusy.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxCheckBoxBusy.Enabled = false;
            this.UxCheckBoxBusy.Location = new System.Drawing.Point(672, 134);
            this.UxCheckBoxBusy.Margin = new System.Windows.Forms.Padding(4);
            this.UxCheckBoxBusy.Name = "UxCheckBoxBusy";
            this.UxCheckBoxBusy.RootElement.ControlBounds = new System.Drawing.Rectangle(672, 134, 125, 22);
            this.UxCheckBoxBusy.RootElement.Enabled = false;
            this.UxCheckBoxBusy.RootElement.StretchHorizontally = true;
            this.UxCheckBoxBusy.RootElement.StretchVertically = true;
            this.UxCheckBoxBusy.Size = new System.Drawing.Size(20, 18);
            this.UxCheckBoxBusy.TabIndex = 59;
            // 
            // radLabel14
            // 
            this.radLabel14.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel14.Location = new System.Drawing.Point(560, 130);
            this.radLabel14.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel14.Name = "radLabel14";
            this.radLabel14.RootElement.ControlBounds = new System.Drawing.Rectangle(560, 130, 125, 22);
            this.radLabel14.Size = new System.Drawing.Size(36, 22);
            this.radLabel14.TabIndex = 55;
            this.radLabel14.Text = "Busy";
            // 
            // UxLabelAlreadyAdded
            // 
            this.UxLabelAlreadyAdded.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxLabelAlreadyAdded.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UxLabelAlreadyAdded.Location = new System.Drawing.Point(293, 180);
            this.UxLabelAlreadyAdded.Margin = new System.Windows.Forms.Padding(4);
            this.UxLabelAlreadyAdded.Name = "UxLabelAlreadyAdded";
            this.UxLabelAlreadyAdded.RootElement.ControlBounds = new System.Drawing.Rectangle(293, 180, 125, 22);
            this.UxLabelAlreadyAdded.Size = new System.Drawing.Size(211, 22);
            this.UxLabelAlreadyAdded.TabIndex = 47;
            this.UxLabelAlreadyAdded.Text = "Configured as a PDF Converter";
            this.UxLabelAlreadyAdded.Visible = false;
            // 
            // radButtonRefresh
            // 
            this.radButtonRefresh.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radButtonRefresh.Location = new System.Drawing.Point(879, 176);
            this.radButtonRefresh.Margin = new System.Windows.Forms.Padding(4);
            this.radButtonRefresh.Name = "radButtonRefresh";
            this.radButtonRefresh.RootElement.ControlBounds = new System.Drawing.Rectangle(879, 176, 137, 30);
            this.radButtonRefresh.Size = new System.Drawing.Size(85, 30);
            this.radButtonRefresh.TabIndex = 60;
            this.radButtonRefresh.Text = "Refresh";
            this.radButtonRefresh.Click += new System.EventHandler(this.radButtonRefresh_Click);
            // 
            // UxButtonDeleteConverter
            // 
            this.UxButtonDeleteConverter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonDeleteConverter.Enabled = false;
            this.UxButtonDeleteConverter.Location = new System.Drawing.Point(879, 73);
            this.UxButtonDeleteConverter.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonDeleteConverter.Name = "UxButtonDeleteConverter";
            this.UxButtonDeleteConverter.RootElement.ControlBounds = new System.Drawing.Rectangle(879, 73, 137, 30);
            this.UxButtonDeleteConverter.RootElement.Enabled = false;
            this.UxButtonDeleteConverter.Size = new System.Drawing.Size(85, 30);
            this.UxButtonDeleteConverter.TabIndex = 59;
            this.UxButtonDeleteConverter.Text = "Delete";
            this.UxButtonDeleteConverter.Click += new System.EventHandler(this.UxButtonDeleteConverter_Click);
            // 
            // UxCheckBoxOnline
            // 
            this.UxCheckBoxOnline.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxCheckBoxOnline.Enabled = false;
            this.UxCheckBoxOnline.Location = new System.Drawing.Point(672, 105);
            this.UxCheckBoxOnline.Margin = new System.Windows.Forms.Padding(4);
            this.UxCheckBoxOnline.Name = "UxCheckBoxOnline";
            this.UxCheckBoxOnline.RootElement.ControlBounds = new System.Drawing.Rectangle(672, 105, 125, 22);
            this.UxCheckBoxOnline.RootElement.Enabled = false;
            this.UxCheckBoxOnline.RootElement.StretchHorizontally = true;
            this.UxCheckBoxOnline.RootElement.StretchVertically = true;
            this.UxCheckBoxOnline.Size = new System.Drawing.Size(20, 18);
            this.UxCheckBoxOnline.TabIndex = 58;
            // 
            // UxSpinConverterPriority
            // 
            this.UxSpinConverterPriority.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxSpinConverterPriority.Enabled = false;
            this.UxSpinConverterPriority.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.UxSpinConverterPriority.Location = new System.Drawing.Point(672, 70);
            this.UxSpinConverterPriority.Margin = new System.Windows.Forms.Padding(4);
            this.UxSpinConverterPriority.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.UxSpinConverterPriority.Name = "UxSpinConverterPriority";
            this.UxSpinConverterPriority.RootElement.ControlBounds = new System.Drawing.Rectangle(672, 70, 125, 25);
            this.UxSpinConverterPriority.RootElement.Enabled = false;
            this.UxSpinConverterPriority.RootElement.StretchVertically = true;
            this.UxSpinConverterPriority.Size = new System.Drawing.Size(69, 25);
            this.UxSpinConverterPriority.TabIndex = 56;
            this.UxSpinConverterPriority.TabStop = false;
            this.UxSpinConverterPriority.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // UxButtonUpdate
            // 
            this.UxButtonUpdate.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonUpdate.Enabled = false;
            this.UxButtonUpdate.Location = new System.Drawing.Point(879, 36);
            this.UxButtonUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonUpdate.Name = "UxButtonUpdate";
            this.UxButtonUpdate.RootElement.ControlBounds = new System.Drawing.Rectangle(879, 36, 137, 30);
            this.UxButtonUpdate.RootElement.Enabled = false;
            this.UxButtonUpdate.Size = new System.Drawing.Size(85, 30);
            this.UxButtonUpdate.TabIndex = 50;
            this.UxButtonUpdate.Text = "Update";
            this.UxButtonUpdate.Click += new System.EventHandler(this.UxButtonUpdate_Click);
            // 
            // UxTextBoxPdfConverter
            // 
            this.UxTextBoxPdfConverter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxPdfConverter.Enabled = false;
            this.UxTextBoxPdfConverter.Location = new System.Drawing.Point(672, 38);
            this.UxTextBoxPdfConverter.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxPdfConverter.Name = "UxTextBoxPdfConverter";
            this.UxTextBoxPdfConverter.ReadOnly = true;
            this.UxTextBoxPdfConverter.RootElement.ControlBounds = new System.Drawing.Rectangle(672, 38, 125, 25);
            this.UxTextBoxPdfConverter.RootElement.Enabled = false;
            this.UxTextBoxPdfConverter.RootElement.StretchVertically = true;
            this.UxTextBoxPdfConverter.Size = new System.Drawing.Size(161, 25);
            this.UxTextBoxPdfConverter.TabIndex = 48;
            // 
            // radLabel24
            // 
            this.radLabel24.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel24.Location = new System.Drawing.Point(560, 101);
            this.radLabel24.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel24.Name = "radLabel24";
            this.radLabel24.RootElement.ControlBounds = new System.Drawing.Rectangle(560, 101, 125, 22);
            this.radLabel24.Size = new System.Drawing.Size(48, 22);
            this.radLabel24.TabIndex = 54;
            this.radLabel24.Text = "Online";
            // 
            // radLabel22
            // 
            this.radLabel22.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel22.Location = new System.Drawing.Point(560, 71);
            this.radLabel22.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel22.Name = "radLabel22";
            this.radLabel22.RootElement.ControlBounds = new System.Drawing.Rectangle(560, 71, 125, 22);
            this.radLabel22.Size = new System.Drawing.Size(52, 22);
            this.radLabel22.TabIndex = 52;
            this.radLabel22.Text = "Priority";
            // 
            // radLabel21
            // 
            this.radLabel21.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel21.Location = new System.Drawing.Point(560, 41);
            this.radLabel21.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel21.Name = "radLabel21";
            this.radLabel21.RootElement.ControlBounds = new System.Drawing.Rectangle(560, 41, 125, 22);
            this.radLabel21.Size = new System.Drawing.Size(97, 22);
            this.radLabel21.TabIndex = 51;
            this.radLabel21.Text = "PDF Converter";
            // 
            // radGridPdfConverter
            // 
            this.radGridPdfConverter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radGridPdfConverter.Location = new System.Drawing.Point(15, 23);
            this.radGridPdfConverter.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.radGridPdfConverter.MasterTemplate.AllowAddNewRow = false;
            this.radGridPdfConverter.MasterTemplate.AllowDragToGroup = false;
            this.radGridPdfConverter.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.radGridPdfConverter.MasterTemplate.EnableAlternatingRowColor = true;
            this.radGridPdfConverter.MasterTemplate.ShowFilteringRow = false;
            this.radGridPdfConverter.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.radGridPdfConverter.Name = "radGridPdfConverter";
            // 
            // 
            // 
            this.radGridPdfConverter.RootElement.ControlBounds = new System.Drawing.Rectangle(15, 23, 300, 187);
            this.radGridPdfConverter.ShowGroupPanel = false;
            this.radGridPdfConverter.Size = new System.Drawing.Size(532, 145);
            this.radGridPdfConverter.TabIndex = 50;
            this.radGridPdfConverter.Text = "radGridView1";
            this.radGridPdfConverter.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.radGridPdfConverter_CellClick);
            // 
            // UxButtonAddConverter
            // 
            this.UxButtonAddConverter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonAddConverter.Location = new System.Drawing.Point(467, 176);
            this.UxButtonAddConverter.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonAddConverter.Name = "UxButtonAddConverter";
            this.UxButtonAddConverter.RootElement.ControlBounds = new System.Drawing.Rectangle(467, 176, 137, 30);
            this.UxButtonAddConverter.Size = new System.Drawing.Size(80, 30);
            this.UxButtonAddConverter.TabIndex = 49;
            this.UxButtonAddConverter.Text = "Add";
            this.UxButtonAddConverter.Click += new System.EventHandler(this.UxButtonAddConverter_Click);
            // 
            // UxLabelPriority
            // 
            this.UxLabelPriority.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxLabelPriority.Location = new System.Drawing.Point(317, 180);
            this.UxLabelPriority.Margin = new System.Windows.Forms.Padding(4);
            this.UxLabelPriority.Name = "UxLabelPriority";
            this.UxLabelPriority.RootElement.ControlBounds = new System.Drawing.Rectangle(317, 180, 125, 22);
            this.UxLabelPriority.Size = new System.Drawing.Size(52, 22);
            this.UxLabelPriority.TabIndex = 48;
            this.UxLabelPriority.Text = "Priority";
            // 
            // UxTextBoxPcName
            // 
            this.UxTextBoxPcName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxPcName.Location = new System.Drawing.Point(124, 178);
            this.UxTextBoxPcName.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxPcName.Name = "UxTextBoxPcName";
            this.UxTextBoxPcName.ReadOnly = true;
            this.UxTextBoxPcName.RootElement.ControlBounds = new System.Drawing.Rectangle(124, 178, 125, 25);
            this.UxTextBoxPcName.RootElement.StretchVertically = true;
            this.UxTextBoxPcName.Size = new System.Drawing.Size(161, 25);
            this.UxTextBoxPcName.TabIndex = 47;
            // 
            // UxLabelPcName
            // 
            this.UxLabelPcName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxLabelPcName.Location = new System.Drawing.Point(15, 180);
            this.UxLabelPcName.Margin = new System.Windows.Forms.Padding(4);
            this.UxLabelPcName.Name = "UxLabelPcName";
            this.UxLabelPcName.RootElement.ControlBounds = new System.Drawing.Rectangle(15, 180, 125, 22);
            this.UxLabelPcName.Size = new System.Drawing.Size(94, 22);
            this.UxLabelPcName.TabIndex = 46;
            this.UxLabelPcName.Text = "This PC Name";
            // 
            // UxSpinPriority
            // 
            this.UxSpinPriority.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxSpinPriority.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.UxSpinPriority.Location = new System.Drawing.Point(381, 178);
            this.UxSpinPriority.Margin = new System.Windows.Forms.Padding(4);
            this.UxSpinPriority.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.UxSpinPriority.Name = "UxSpinPriority";
            this.UxSpinPriority.RootElement.ControlBounds = new System.Drawing.Rectangle(381, 178, 125, 25);
            this.UxSpinPriority.RootElement.StretchVertically = true;
            this.UxSpinPriority.Size = new System.Drawing.Size(69, 25);
            this.UxSpinPriority.TabIndex = 45;
            this.UxSpinPriority.TabStop = false;
            this.UxSpinPriority.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.UxLabelConnected);
            this.groupBox2.Controls.Add(this.UxButtonSQLtest);
            this.groupBox2.Controls.Add(this.radLabel16);
            this.groupBox2.Controls.Add(this.radLabel15);
            this.groupBox2.Controls.Add(this.UxPassword);
            this.groupBox2.Controls.Add(this.UxUsername);
            this.groupBox2.Controls.Add(this.radLabel11);
            this.groupBox2.Controls.Add(this.UxDatabase);
            this.groupBox2.Location = new System.Drawing.Point(8, 7);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(405, 167);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "SkylineConverter Database Location";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // UxLabelConnected
            // 
            this.UxLabelConnected.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxLabelConnected.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.UxLabelConnected.Location = new System.Drawing.Point(8, 132);
            this.UxLabelConnected.Margin = new System.Windows.Forms.Padding(4);
            this.UxLabelConnected.Name = "UxLabelConnected";
            this.UxLabelConnected.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 132, 125, 22);
            this.UxLabelConnected.Size = new System.Drawing.Size(107, 22);
            this.UxLabelConnected.TabIndex = 0;
            this.UxLabelConnected.Text = "Not Connected";
            // 
            // UxButtonSQLtest
            // 
            this.UxButtonSQLtest.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonSQLtest.Location = new System.Drawing.Point(276, 129);
            this.UxButtonSQLtest.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonSQLtest.Name = "UxButtonSQLtest";
            this.UxButtonSQLtest.RootElement.ControlBounds = new System.Drawing.Rectangle(276, 129, 137, 30);
            this.UxButtonSQLtest.Size = new System.Drawing.Size(115, 30);
            this.UxButtonSQLtest.TabIndex = 4;
            this.UxButtonSQLtest.Text = "Connect";
            this.UxButtonSQLtest.Click += new System.EventHandler(this.UxButtonSQLtest_Click);
            // 
            // radLabel16
            // 
            this.radLabel16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel16.Location = new System.Drawing.Point(8, 95);
            this.radLabel16.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel16.Name = "radLabel16";
            this.radLabel16.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 95, 125, 22);
            this.radLabel16.Size = new System.Drawing.Size(66, 22);
            this.radLabel16.TabIndex = 7;
            this.radLabel16.Text = "Password";
            // 
            // radLabel15
            // 
            this.radLabel15.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel15.Location = new System.Drawing.Point(8, 59);
            this.radLabel15.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel15.Name = "radLabel15";
            this.radLabel15.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 59, 125, 22);
            this.radLabel15.Size = new System.Drawing.Size(70, 22);
            this.radLabel15.TabIndex = 6;
            this.radLabel15.Text = "Username";
            // 
            // UxPassword
            // 
            this.UxPassword.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxPassword.Location = new System.Drawing.Point(151, 94);
            this.UxPassword.Margin = new System.Windows.Forms.Padding(4);
            this.UxPassword.Name = "UxPassword";
            this.UxPassword.PasswordChar = '*';
            this.UxPassword.RootElement.ControlBounds = new System.Drawing.Rectangle(151, 94, 125, 25);
            this.UxPassword.RootElement.StretchVertically = true;
            this.UxPassword.Size = new System.Drawing.Size(240, 25);
            this.UxPassword.TabIndex = 3;
            // 
            // UxUsername
            // 
            this.UxUsername.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxUsername.Location = new System.Drawing.Point(151, 58);
            this.UxUsername.Margin = new System.Windows.Forms.Padding(4);
            this.UxUsername.Name = "UxUsername";
            this.UxUsername.RootElement.ControlBounds = new System.Drawing.Rectangle(151, 58, 125, 25);
            this.UxUsername.RootElement.StretchVertically = true;
            this.UxUsername.Size = new System.Drawing.Size(240, 25);
            this.UxUsername.TabIndex = 2;
            // 
            // radLabel11
            // 
            this.radLabel11.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel11.Location = new System.Drawing.Point(8, 27);
            this.radLabel11.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 27, 125, 22);
            this.radLabel11.Size = new System.Drawing.Size(88, 22);
            this.radLabel11.TabIndex = 5;
            this.radLabel11.Text = "SQL Instance";
            // 
            // UxDatabase
            // 
            this.UxDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UxDatabase.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxDatabase.Location = new System.Drawing.Point(151, 26);
            this.UxDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.UxDatabase.Name = "UxDatabase";
            this.UxDatabase.RootElement.ControlBounds = new System.Drawing.Rectangle(151, 26, 156, 25);
            this.UxDatabase.Size = new System.Drawing.Size(240, 25);
            this.UxDatabase.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.UxCheckBoxDebug);
            this.tabPage2.Controls.Add(this.UxButtonResetErrors);
            this.tabPage2.Controls.Add(this.UxTextBoxConversions);
            this.tabPage2.Controls.Add(this.UxTextBoxErrorCount);
            this.tabPage2.Controls.Add(this.radLabel34);
            this.tabPage2.Controls.Add(this.radLabel33);
            this.tabPage2.Controls.Add(this.radLabel18);
            this.tabPage2.Controls.Add(this.radGridViewJobs);
            this.tabPage2.Controls.Add(this.radLabel20);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.UxButtonNeeviaIn);
            this.tabPage2.Controls.Add(this.UxButtonConverterIn);
            this.tabPage2.Controls.Add(this.UxButtonDebugDir);
            this.tabPage2.Controls.Add(this.UxButtonNeeviaErr);
            this.tabPage2.Controls.Add(this.radLabel10);
            this.tabPage2.Controls.Add(this.UxTextBoxNeeviaErrorDir);
            this.tabPage2.Controls.Add(this.UxLabelNeeviaIn);
            this.tabPage2.Controls.Add(this.UxTextBoxNeeviaInDir);
            this.tabPage2.Controls.Add(this.UxLabelConverterIn);
            this.tabPage2.Controls.Add(this.UxTextBoxConverterInDir);
            this.tabPage2.Controls.Add(this.radLabel8);
            this.tabPage2.Controls.Add(this.UxTextBoxDebugDir);
            this.tabPage2.Controls.Add(this.UxListBoxLog);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage2.Size = new System.Drawing.Size(991, 676);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Activity";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // UxButtonResetErrors
            // 
            this.UxButtonResetErrors.Location = new System.Drawing.Point(246, 215);
            this.UxButtonResetErrors.Name = "UxButtonResetErrors";
            this.UxButtonResetErrors.Size = new System.Drawing.Size(61, 30);
            this.UxButtonResetErrors.TabIndex = 56;
            this.UxButtonResetErrors.Text = "Reset";
            this.UxButtonResetErrors.Click += new System.EventHandler(this.UxButtonResetErrors_Click);
            // 
            // UxTextBoxConversions
            // 
            this.UxTextBoxConversions.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxConversions.Location = new System.Drawing.Point(191, 187);
            this.UxTextBoxConversions.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxConversions.Name = "UxTextBoxConversions";
            this.UxTextBoxConversions.ReadOnly = true;
            this.UxTextBoxConversions.RootElement.ControlBounds = new System.Drawing.Rectangle(191, 187, 125, 25);
            this.UxTextBoxConversions.RootElement.StretchVertically = true;
            this.UxTextBoxConversions.Size = new System.Drawing.Size(48, 25);
            this.UxTextBoxConversions.TabIndex = 41;
            this.UxTextBoxConversions.Text = "0";
            this.UxTextBoxConversions.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // UxTextBoxErrorCount
            // 
            this.UxTextBoxErrorCount.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxErrorCount.Location = new System.Drawing.Point(191, 218);
            this.UxTextBoxErrorCount.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxErrorCount.Name = "UxTextBoxErrorCount";
            this.UxTextBoxErrorCount.ReadOnly = true;
            this.UxTextBoxErrorCount.RootElement.ControlBounds = new System.Drawing.Rectangle(191, 218, 125, 25);
            this.UxTextBoxErrorCount.RootElement.StretchVertically = true;
            this.UxTextBoxErrorCount.Size = new System.Drawing.Size(48, 25);
            this.UxTextBoxErrorCount.TabIndex = 32;
            this.UxTextBoxErrorCount.Text = "0";
            this.UxTextBoxErrorCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // radLabel34
            // 
            this.radLabel34.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel34.Location = new System.Drawing.Point(8, 188);
            this.radLabel34.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel34.Name = "radLabel34";
            this.radLabel34.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 188, 125, 22);
            this.radLabel34.Size = new System.Drawing.Size(112, 22);
            this.radLabel34.TabIndex = 42;
            this.radLabel34.Text = "PDF Conversions";
            // 
            // radLabel33
            // 
            this.radLabel33.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel33.Location = new System.Drawing.Point(8, 219);
            this.radLabel33.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel33.Name = "radLabel33";
            this.radLabel33.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 219, 125, 22);
            this.radLabel33.Size = new System.Drawing.Size(43, 22);
            this.radLabel33.TabIndex = 40;
            this.radLabel33.Text = "Errors";
            // 
            // radLabel18
            // 
            this.radLabel18.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel18.Location = new System.Drawing.Point(8, 480);
            this.radLabel18.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel18.Name = "radLabel18";
            this.radLabel18.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 480, 125, 22);
            this.radLabel18.Size = new System.Drawing.Size(154, 22);
            this.radLabel18.TabIndex = 55;
            this.radLabel18.Text = "Active PDF Conversions";
            // 
            // radGridViewJobs
            // 
            this.radGridViewJobs.AllowDrop = true;
            this.radGridViewJobs.AutoScroll = true;
            this.radGridViewJobs.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radGridViewJobs.Location = new System.Drawing.Point(8, 510);
            this.radGridViewJobs.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.radGridViewJobs.MasterTemplate.AllowAddNewRow = false;
            this.radGridViewJobs.MasterTemplate.AllowCellContextMenu = false;
            this.radGridViewJobs.MasterTemplate.AllowColumnChooser = false;
            this.radGridViewJobs.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.radGridViewJobs.MasterTemplate.AllowDeleteRow = false;
            this.radGridViewJobs.MasterTemplate.AllowDragToGroup = false;
            this.radGridViewJobs.MasterTemplate.AllowEditRow = false;
            this.radGridViewJobs.MasterTemplate.AllowRowReorder = true;
            this.radGridViewJobs.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.radGridViewJobs.MasterTemplate.ShowFilteringRow = false;
            this.radGridViewJobs.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.radGridViewJobs.Name = "radGridViewJobs";
            // 
            // 
            // 
            this.radGridViewJobs.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 510, 300, 187);
            this.radGridViewJobs.ShowGroupPanel = false;
            this.radGridViewJobs.Size = new System.Drawing.Size(976, 155);
            this.radGridViewJobs.TabIndex = 54;
            this.radGridViewJobs.Text = "radGridView1";
            // 
            // radLabel20
            // 
            this.radLabel20.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel20.Location = new System.Drawing.Point(4, 255);
            this.radLabel20.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel20.Name = "radLabel20";
            this.radLabel20.RootElement.ControlBounds = new System.Drawing.Rectangle(4, 255, 125, 22);
            this.radLabel20.Size = new System.Drawing.Size(76, 22);
            this.radLabel20.TabIndex = 47;
            this.radLabel20.Text = "Debug Log";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.UxCheckBoxEmailErrors);
            this.groupBox1.Controls.Add(this.UxButtonSave);
            this.groupBox1.Controls.Add(this.radLabel12);
            this.groupBox1.Controls.Add(this.UxCompanyName);
            this.groupBox1.Controls.Add(this.UxButtonTest);
            this.groupBox1.Controls.Add(this.radLabel6);
            this.groupBox1.Controls.Add(this.UxSMTPto);
            this.groupBox1.Controls.Add(this.radLabel4);
            this.groupBox1.Controls.Add(this.radLabel2);
            this.groupBox1.Controls.Add(this.UxSMTPfrom);
            this.groupBox1.Controls.Add(this.UxSMTPpassword);
            this.groupBox1.Controls.Add(this.radLabel1);
            this.groupBox1.Controls.Add(this.UxSMTPusername);
            this.groupBox1.Controls.Add(this.UxLabelSMTP);
            this.groupBox1.Controls.Add(this.UxSMTPserver);
            this.groupBox1.Location = new System.Drawing.Point(575, 7);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(405, 261);
            this.groupBox1.TabIndex = 46;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Email settings (optional)";
            // 
            // UxCheckBoxEmailErrors
            // 
            this.UxCheckBoxEmailErrors.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxCheckBoxEmailErrors.Location = new System.Drawing.Point(8, 225);
            this.UxCheckBoxEmailErrors.Margin = new System.Windows.Forms.Padding(4);
            this.UxCheckBoxEmailErrors.Name = "UxCheckBoxEmailErrors";
            this.UxCheckBoxEmailErrors.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 225, 125, 22);
            this.UxCheckBoxEmailErrors.RootElement.StretchHorizontally = true;
            this.UxCheckBoxEmailErrors.RootElement.StretchVertically = true;
            this.UxCheckBoxEmailErrors.Size = new System.Drawing.Size(105, 22);
            this.UxCheckBoxEmailErrors.TabIndex = 11;
            this.UxCheckBoxEmailErrors.Text = "Email Errors";
            // 
            // UxButtonSave
            // 
            this.UxButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonSave.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonSave.Location = new System.Drawing.Point(260, 222);
            this.UxButtonSave.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonSave.Name = "UxButtonSave";
            this.UxButtonSave.RootElement.ControlBounds = new System.Drawing.Rectangle(260, 222, 137, 30);
            this.UxButtonSave.Size = new System.Drawing.Size(61, 30);
            this.UxButtonSave.TabIndex = 27;
            this.UxButtonSave.Text = "Save";
            this.UxButtonSave.Click += new System.EventHandler(this.UxButtonSave_Click);
            // 
            // radLabel12
            // 
            this.radLabel12.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel12.Location = new System.Drawing.Point(8, 185);
            this.radLabel12.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel12.Name = "radLabel12";
            this.radLabel12.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 185, 125, 22);
            this.radLabel12.Size = new System.Drawing.Size(105, 22);
            this.radLabel12.TabIndex = 19;
            this.radLabel12.Text = "Company name";
            // 
            // UxCompanyName
            // 
            this.UxCompanyName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxCompanyName.Controls.Add(this.radLabel13);
            this.UxCompanyName.Controls.Add(this.radTextBox2);
            this.UxCompanyName.Location = new System.Drawing.Point(151, 183);
            this.UxCompanyName.Margin = new System.Windows.Forms.Padding(4);
            this.UxCompanyName.Name = "UxCompanyName";
            this.UxCompanyName.RootElement.ControlBounds = new System.Drawing.Rectangle(151, 183, 125, 25);
            this.UxCompanyName.RootElement.StretchVertically = true;
            this.UxCompanyName.Size = new System.Drawing.Size(240, 25);
            this.UxCompanyName.TabIndex = 10;
            // 
            // radLabel13
            // 
            this.radLabel13.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel13.Location = new System.Drawing.Point(0, 32);
            this.radLabel13.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel13.Name = "radLabel13";
            this.radLabel13.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 32, 125, 22);
            this.radLabel13.Size = new System.Drawing.Size(109, 22);
            this.radLabel13.TabIndex = 12;
            this.radLabel13.Text = "SMTP Username";
            // 
            // radTextBox2
            // 
            this.radTextBox2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radTextBox2.Location = new System.Drawing.Point(0, 62);
            this.radTextBox2.Margin = new System.Windows.Forms.Padding(4);
            this.radTextBox2.Name = "radTextBox2";
            this.radTextBox2.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 62, 125, 25);
            this.radTextBox2.RootElement.StretchVertically = true;
            this.radTextBox2.Size = new System.Drawing.Size(156, 25);
            this.radTextBox2.TabIndex = 11;
            // 
            // UxButtonTest
            // 
            this.UxButtonTest.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonTest.Location = new System.Drawing.Point(329, 222);
            this.UxButtonTest.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonTest.Name = "UxButtonTest";
            this.UxButtonTest.RootElement.ControlBounds = new System.Drawing.Rectangle(329, 222, 137, 30);
            this.UxButtonTest.Size = new System.Drawing.Size(61, 30);
            this.UxButtonTest.TabIndex = 11;
            this.UxButtonTest.Text = "Test";
            this.UxButtonTest.Click += new System.EventHandler(this.UxButtonTest_Click_1);
            // 
            // radLabel6
            // 
            this.radLabel6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel6.Location = new System.Drawing.Point(8, 153);
            this.radLabel6.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 153, 125, 22);
            this.radLabel6.Size = new System.Drawing.Size(129, 22);
            this.radLabel6.TabIndex = 16;
            this.radLabel6.Text = "Email From address";
            // 
            // UxSMTPto
            // 
            this.UxSMTPto.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxSMTPto.Controls.Add(this.radLabel7);
            this.UxSMTPto.Controls.Add(this.radTextBox8);
            this.UxSMTPto.Location = new System.Drawing.Point(151, 119);
            this.UxSMTPto.Margin = new System.Windows.Forms.Padding(4);
            this.UxSMTPto.Name = "UxSMTPto";
            this.UxSMTPto.RootElement.ControlBounds = new System.Drawing.Rectangle(151, 119, 125, 25);
            this.UxSMTPto.RootElement.StretchVertically = true;
            this.UxSMTPto.Size = new System.Drawing.Size(240, 25);
            this.UxSMTPto.TabIndex = 8;
            // 
            // radLabel7
            // 
            this.radLabel7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel7.Location = new System.Drawing.Point(0, 32);
            this.radLabel7.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 32, 125, 22);
            this.radLabel7.Size = new System.Drawing.Size(109, 22);
            this.radLabel7.TabIndex = 12;
            this.radLabel7.Text = "SMTP Username";
            // 
            // radTextBox8
            // 
            this.radTextBox8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radTextBox8.Location = new System.Drawing.Point(0, 62);
            this.radTextBox8.Margin = new System.Windows.Forms.Padding(4);
            this.radTextBox8.Name = "radTextBox8";
            this.radTextBox8.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 62, 125, 25);
            this.radTextBox8.RootElement.StretchVertically = true;
            this.radTextBox8.Size = new System.Drawing.Size(156, 25);
            this.radTextBox8.TabIndex = 11;
            // 
            // radLabel4
            // 
            this.radLabel4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel4.Location = new System.Drawing.Point(8, 121);
            this.radLabel4.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 121, 125, 22);
            this.radLabel4.Size = new System.Drawing.Size(126, 22);
            this.radLabel4.TabIndex = 14;
            this.radLabel4.Text = "Email To addresses";
            // 
            // radLabel2
            // 
            this.radLabel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel2.Location = new System.Drawing.Point(8, 89);
            this.radLabel2.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 89, 125, 22);
            this.radLabel2.Size = new System.Drawing.Size(105, 22);
            this.radLabel2.TabIndex = 10;
            this.radLabel2.Text = "SMTP Password";
            // 
            // UxSMTPfrom
            // 
            this.UxSMTPfrom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxSMTPfrom.Controls.Add(this.radLabel5);
            this.UxSMTPfrom.Controls.Add(this.radTextBox6);
            this.UxSMTPfrom.Location = new System.Drawing.Point(151, 151);
            this.UxSMTPfrom.Margin = new System.Windows.Forms.Padding(4);
            this.UxSMTPfrom.Name = "UxSMTPfrom";
            this.UxSMTPfrom.RootElement.ControlBounds = new System.Drawing.Rectangle(151, 151, 125, 25);
            this.UxSMTPfrom.RootElement.StretchVertically = true;
            this.UxSMTPfrom.Size = new System.Drawing.Size(240, 25);
            this.UxSMTPfrom.TabIndex = 9;
            // 
            // radLabel5
            // 
            this.radLabel5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel5.Location = new System.Drawing.Point(0, 32);
            this.radLabel5.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 32, 125, 22);
            this.radLabel5.Size = new System.Drawing.Size(109, 22);
            this.radLabel5.TabIndex = 12;
            this.radLabel5.Text = "SMTP Username";
            // 
            // radTextBox6
            // 
            this.radTextBox6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radTextBox6.Location = new System.Drawing.Point(0, 62);
            this.radTextBox6.Margin = new System.Windows.Forms.Padding(4);
            this.radTextBox6.Name = "radTextBox6";
            this.radTextBox6.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 62, 125, 25);
            this.radTextBox6.RootElement.StretchVertically = true;
            this.radTextBox6.Size = new System.Drawing.Size(156, 25);
            this.radTextBox6.TabIndex = 11;
            // 
            // UxSMTPpassword
            // 
            this.UxSMTPpassword.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxSMTPpassword.Location = new System.Drawing.Point(151, 87);
            this.UxSMTPpassword.Margin = new System.Windows.Forms.Padding(4);
            this.UxSMTPpassword.Name = "UxSMTPpassword";
            this.UxSMTPpassword.PasswordChar = '*';
            this.UxSMTPpassword.RootElement.ControlBounds = new System.Drawing.Rectangle(151, 87, 125, 25);
            this.UxSMTPpassword.RootElement.StretchVertically = true;
            this.UxSMTPpassword.Size = new System.Drawing.Size(240, 25);
            this.UxSMTPpassword.TabIndex = 7;
            this.UxSMTPpassword.TextChanged += new System.EventHandler(this.UxSMTPpassword_TextChanged);
            // 
            // radLabel1
            // 
            this.radLabel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel1.Location = new System.Drawing.Point(8, 57);
            this.radLabel1.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 57, 125, 22);
            this.radLabel1.Size = new System.Drawing.Size(109, 22);
            this.radLabel1.TabIndex = 8;
            this.radLabel1.Text = "SMTP Username";
            // 
            // UxSMTPusername
            // 
            this.UxSMTPusername.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxSMTPusername.Controls.Add(this.radLabel3);
            this.UxSMTPusername.Location = new System.Drawing.Point(151, 55);
            this.UxSMTPusername.Margin = new System.Windows.Forms.Padding(4);
            this.UxSMTPusername.Name = "UxSMTPusername";
            this.UxSMTPusername.RootElement.ControlBounds = new System.Drawing.Rectangle(151, 55, 125, 25);
            this.UxSMTPusername.RootElement.StretchVertically = true;
            this.UxSMTPusername.Size = new System.Drawing.Size(240, 25);
            this.UxSMTPusername.TabIndex = 6;
            // 
            // radLabel3
            // 
            this.radLabel3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel3.Location = new System.Drawing.Point(0, 32);
            this.radLabel3.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 32, 125, 22);
            this.radLabel3.Size = new System.Drawing.Size(109, 22);
            this.radLabel3.TabIndex = 12;
            this.radLabel3.Text = "SMTP Username";
            // 
            // UxLabelSMTP
            // 
            this.UxLabelSMTP.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxLabelSMTP.Location = new System.Drawing.Point(8, 25);
            this.UxLabelSMTP.Margin = new System.Windows.Forms.Padding(4);
            this.UxLabelSMTP.Name = "UxLabelSMTP";
            this.UxLabelSMTP.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 25, 125, 22);
            this.UxLabelSMTP.Size = new System.Drawing.Size(84, 22);
            this.UxLabelSMTP.TabIndex = 6;
            this.UxLabelSMTP.Text = "SMTP server";
            // 
            // UxSMTPserver
            // 
            this.UxSMTPserver.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxSMTPserver.Location = new System.Drawing.Point(151, 23);
            this.UxSMTPserver.Margin = new System.Windows.Forms.Padding(4);
            this.UxSMTPserver.Name = "UxSMTPserver";
            this.UxSMTPserver.RootElement.ControlBounds = new System.Drawing.Rectangle(151, 23, 125, 25);
            this.UxSMTPserver.RootElement.StretchVertically = true;
            this.UxSMTPserver.Size = new System.Drawing.Size(240, 25);
            this.UxSMTPserver.TabIndex = 5;
            // 
            // UxButtonNeeviaIn
            // 
            this.UxButtonNeeviaIn.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonNeeviaIn.Location = new System.Drawing.Point(477, 106);
            this.UxButtonNeeviaIn.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonNeeviaIn.Name = "UxButtonNeeviaIn";
            this.UxButtonNeeviaIn.RootElement.ControlBounds = new System.Drawing.Rectangle(477, 106, 137, 30);
            this.UxButtonNeeviaIn.Size = new System.Drawing.Size(61, 30);
            this.UxButtonNeeviaIn.TabIndex = 44;
            this.UxButtonNeeviaIn.Text = "Open";
            this.UxButtonNeeviaIn.Click += new System.EventHandler(this.UxButtonNeeviaIn_Click_1);
            // 
            // UxButtonConverterIn
            // 
            this.UxButtonConverterIn.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonConverterIn.Location = new System.Drawing.Point(477, 69);
            this.UxButtonConverterIn.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonConverterIn.Name = "UxButtonConverterIn";
            this.UxButtonConverterIn.RootElement.ControlBounds = new System.Drawing.Rectangle(477, 69, 137, 30);
            this.UxButtonConverterIn.Size = new System.Drawing.Size(61, 30);
            this.UxButtonConverterIn.TabIndex = 43;
            this.UxButtonConverterIn.Text = "Open";
            this.UxButtonConverterIn.Click += new System.EventHandler(this.UxButtonConverterIn_Click_1);
            // 
            // UxButtonDebugDir
            // 
            this.UxButtonDebugDir.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonDebugDir.Location = new System.Drawing.Point(477, 32);
            this.UxButtonDebugDir.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonDebugDir.Name = "UxButtonDebugDir";
            this.UxButtonDebugDir.RootElement.ControlBounds = new System.Drawing.Rectangle(477, 32, 137, 30);
            this.UxButtonDebugDir.Size = new System.Drawing.Size(61, 30);
            this.UxButtonDebugDir.TabIndex = 41;
            this.UxButtonDebugDir.Text = "Open";
            this.UxButtonDebugDir.Click += new System.EventHandler(this.UxButtonDebugDir_Click_1);
            // 
            // UxButtonNeeviaErr
            // 
            this.UxButtonNeeviaErr.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonNeeviaErr.Location = new System.Drawing.Point(477, 143);
            this.UxButtonNeeviaErr.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonNeeviaErr.Name = "UxButtonNeeviaErr";
            this.UxButtonNeeviaErr.RootElement.ControlBounds = new System.Drawing.Rectangle(477, 143, 137, 30);
            this.UxButtonNeeviaErr.Size = new System.Drawing.Size(61, 30);
            this.UxButtonNeeviaErr.TabIndex = 40;
            this.UxButtonNeeviaErr.Text = "Open";
            this.UxButtonNeeviaErr.Click += new System.EventHandler(this.UxButtonNeeviaErr_Click_1);
            // 
            // radLabel10
            // 
            this.radLabel10.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel10.Location = new System.Drawing.Point(8, 146);
            this.radLabel10.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 146, 125, 22);
            this.radLabel10.Size = new System.Drawing.Size(145, 22);
            this.radLabel10.TabIndex = 39;
            this.radLabel10.Text = "Neevia Error Directory";
            // 
            // UxTextBoxNeeviaErrorDir
            // 
            this.UxTextBoxNeeviaErrorDir.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxNeeviaErrorDir.Location = new System.Drawing.Point(191, 148);
            this.UxTextBoxNeeviaErrorDir.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxNeeviaErrorDir.Name = "UxTextBoxNeeviaErrorDir";
            this.UxTextBoxNeeviaErrorDir.ReadOnly = true;
            this.UxTextBoxNeeviaErrorDir.RootElement.ControlBounds = new System.Drawing.Rectangle(191, 148, 125, 25);
            this.UxTextBoxNeeviaErrorDir.RootElement.StretchVertically = true;
            this.UxTextBoxNeeviaErrorDir.Size = new System.Drawing.Size(279, 25);
            this.UxTextBoxNeeviaErrorDir.TabIndex = 31;
            // 
            // UxLabelNeeviaIn
            // 
            this.UxLabelNeeviaIn.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxLabelNeeviaIn.Location = new System.Drawing.Point(8, 110);
            this.UxLabelNeeviaIn.Margin = new System.Windows.Forms.Padding(4);
            this.UxLabelNeeviaIn.Name = "UxLabelNeeviaIn";
            this.UxLabelNeeviaIn.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 110, 125, 22);
            this.UxLabelNeeviaIn.Size = new System.Drawing.Size(129, 22);
            this.UxLabelNeeviaIn.TabIndex = 37;
            this.UxLabelNeeviaIn.Text = "Neevia IN Directory";
            // 
            // UxTextBoxNeeviaInDir
            // 
            this.UxTextBoxNeeviaInDir.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxNeeviaInDir.Location = new System.Drawing.Point(191, 108);
            this.UxTextBoxNeeviaInDir.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxNeeviaInDir.Name = "UxTextBoxNeeviaInDir";
            this.UxTextBoxNeeviaInDir.ReadOnly = true;
            this.UxTextBoxNeeviaInDir.RootElement.ControlBounds = new System.Drawing.Rectangle(191, 108, 125, 25);
            this.UxTextBoxNeeviaInDir.RootElement.StretchVertically = true;
            this.UxTextBoxNeeviaInDir.Size = new System.Drawing.Size(279, 25);
            this.UxTextBoxNeeviaInDir.TabIndex = 30;
            // 
            // UxLabelConverterIn
            // 
            this.UxLabelConverterIn.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxLabelConverterIn.Location = new System.Drawing.Point(8, 73);
            this.UxLabelConverterIn.Margin = new System.Windows.Forms.Padding(4);
            this.UxLabelConverterIn.Name = "UxLabelConverterIn";
            this.UxLabelConverterIn.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 73, 125, 22);
            this.UxLabelConverterIn.Size = new System.Drawing.Size(148, 22);
            this.UxLabelConverterIn.TabIndex = 35;
            this.UxLabelConverterIn.Text = "Converter IN Directory";
            // 
            // UxTextBoxConverterInDir
            // 
            this.UxTextBoxConverterInDir.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxConverterInDir.Location = new System.Drawing.Point(191, 71);
            this.UxTextBoxConverterInDir.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxConverterInDir.Name = "UxTextBoxConverterInDir";
            this.UxTextBoxConverterInDir.ReadOnly = true;
            this.UxTextBoxConverterInDir.RootElement.ControlBounds = new System.Drawing.Rectangle(191, 71, 125, 25);
            this.UxTextBoxConverterInDir.RootElement.StretchVertically = true;
            this.UxTextBoxConverterInDir.Size = new System.Drawing.Size(279, 25);
            this.UxTextBoxConverterInDir.TabIndex = 29;
            this.UxTextBoxConverterInDir.Text = "Not Configured";
            // 
            // radLabel8
            // 
            this.radLabel8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radLabel8.Location = new System.Drawing.Point(8, 32);
            this.radLabel8.Margin = new System.Windows.Forms.Padding(4);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 32, 125, 22);
            this.radLabel8.Size = new System.Drawing.Size(110, 22);
            this.radLabel8.TabIndex = 29;
            this.radLabel8.Text = "Debug Directory";
            // 
            // UxTextBoxDebugDir
            // 
            this.UxTextBoxDebugDir.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxDebugDir.Location = new System.Drawing.Point(191, 31);
            this.UxTextBoxDebugDir.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxDebugDir.Name = "UxTextBoxDebugDir";
            this.UxTextBoxDebugDir.ReadOnly = true;
            this.UxTextBoxDebugDir.RootElement.ControlBounds = new System.Drawing.Rectangle(191, 31, 125, 25);
            this.UxTextBoxDebugDir.RootElement.StretchVertically = true;
            this.UxTextBoxDebugDir.Size = new System.Drawing.Size(279, 25);
            this.UxTextBoxDebugDir.TabIndex = 28;
            // 
            // UxListBoxLog
            // 
            this.UxListBoxLog.FormattingEnabled = true;
            this.UxListBoxLog.ItemHeight = 16;
            this.UxListBoxLog.Location = new System.Drawing.Point(4, 284);
            this.UxListBoxLog.Margin = new System.Windows.Forms.Padding(4);
            this.UxListBoxLog.Name = "UxListBoxLog";
            this.UxListBoxLog.Size = new System.Drawing.Size(976, 180);
            this.UxListBoxLog.TabIndex = 26;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.UxTextBoxErrorDetails);
            this.tabPage3.Controls.Add(this.UxButtonExport);
            this.tabPage3.Controls.Add(this.UxDropDownListConverters);
            this.tabPage3.Controls.Add(this.UxLabelConverters);
            this.tabPage3.Controls.Add(this.UxLabelFromDate);
            this.tabPage3.Controls.Add(this.UxButtonClearErrors);
            this.tabPage3.Controls.Add(this.UxDateTimePicker);
            this.tabPage3.Controls.Add(this.UxButtonLoadErrors);
            this.tabPage3.Controls.Add(this.radGridErrors);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage3.Size = new System.Drawing.Size(991, 676);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Errors";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // UxTextBoxErrorDetails
            // 
            this.UxTextBoxErrorDetails.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxTextBoxErrorDetails.Location = new System.Drawing.Point(9, 455);
            this.UxTextBoxErrorDetails.Margin = new System.Windows.Forms.Padding(4);
            this.UxTextBoxErrorDetails.Multiline = true;
            this.UxTextBoxErrorDetails.Name = "UxTextBoxErrorDetails";
            this.UxTextBoxErrorDetails.RootElement.ControlBounds = new System.Drawing.Rectangle(9, 455, 156, 25);
            this.UxTextBoxErrorDetails.Size = new System.Drawing.Size(971, 161);
            this.UxTextBoxErrorDetails.TabIndex = 7;
            // 
            // UxButtonExport
            // 
            this.UxButtonExport.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonExport.Location = new System.Drawing.Point(652, 636);
            this.UxButtonExport.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonExport.Name = "UxButtonExport";
            this.UxButtonExport.RootElement.ControlBounds = new System.Drawing.Rectangle(652, 636, 137, 30);
            this.UxButtonExport.Size = new System.Drawing.Size(120, 30);
            this.UxButtonExport.TabIndex = 2;
            this.UxButtonExport.Text = "Export to CSV";
            this.UxButtonExport.Click += new System.EventHandler(this.UxButtonExport_Click);
            // 
            // UxDropDownListConverters
            // 
            this.UxDropDownListConverters.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxDropDownListConverters.Location = new System.Drawing.Point(488, 640);
            this.UxDropDownListConverters.Margin = new System.Windows.Forms.Padding(4);
            this.UxDropDownListConverters.Name = "UxDropDownListConverters";
            this.UxDropDownListConverters.RootElement.ControlBounds = new System.Drawing.Rectangle(488, 640, 156, 25);
            this.UxDropDownListConverters.RootElement.StretchVertically = true;
            this.UxDropDownListConverters.Size = new System.Drawing.Size(143, 25);
            this.UxDropDownListConverters.TabIndex = 6;
            this.UxDropDownListConverters.Text = "radDropDownList1";
            // 
            // UxLabelConverters
            // 
            this.UxLabelConverters.AutoSize = true;
            this.UxLabelConverters.Location = new System.Drawing.Point(353, 645);
            this.UxLabelConverters.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.UxLabelConverters.Name = "UxLabelConverters";
            this.UxLabelConverters.Size = new System.Drawing.Size(130, 17);
            this.UxLabelConverters.TabIndex = 5;
            this.UxLabelConverters.Text = "for PDF Converter: ";
            // 
            // UxLabelFromDate
            // 
            this.UxLabelFromDate.AutoSize = true;
            this.UxLabelFromDate.Location = new System.Drawing.Point(84, 645);
            this.UxLabelFromDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.UxLabelFromDate.Name = "UxLabelFromDate";
            this.UxLabelFromDate.Size = new System.Drawing.Size(126, 17);
            this.UxLabelFromDate.TabIndex = 4;
            this.UxLabelFromDate.Text = "After and including";
            // 
            // UxButtonClearErrors
            // 
            this.UxButtonClearErrors.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonClearErrors.Location = new System.Drawing.Point(833, 636);
            this.UxButtonClearErrors.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonClearErrors.Name = "UxButtonClearErrors";
            this.UxButtonClearErrors.RootElement.ControlBounds = new System.Drawing.Rectangle(833, 636, 137, 30);
            this.UxButtonClearErrors.Size = new System.Drawing.Size(147, 30);
            this.UxButtonClearErrors.TabIndex = 3;
            this.UxButtonClearErrors.Text = "Delete old Errors";
            this.UxButtonClearErrors.Click += new System.EventHandler(this.UxButtonClearErrors_Click);
            // 
            // UxDateTimePicker
            // 
            this.UxDateTimePicker.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxDateTimePicker.Location = new System.Drawing.Point(219, 641);
            this.UxDateTimePicker.Margin = new System.Windows.Forms.Padding(4);
            this.UxDateTimePicker.Name = "UxDateTimePicker";
            this.UxDateTimePicker.RootElement.ControlBounds = new System.Drawing.Rectangle(219, 641, 205, 25);
            this.UxDateTimePicker.RootElement.StretchVertically = true;
            this.UxDateTimePicker.Size = new System.Drawing.Size(127, 25);
            this.UxDateTimePicker.TabIndex = 2;
            this.UxDateTimePicker.TabStop = false;
            this.UxDateTimePicker.Text = "17 June 2015";
            this.UxDateTimePicker.Value = new System.DateTime(2015, 6, 17, 0, 0, 0, 0);
            // 
            // UxButtonLoadErrors
            // 
            this.UxButtonLoadErrors.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonLoadErrors.Location = new System.Drawing.Point(9, 636);
            this.UxButtonLoadErrors.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonLoadErrors.Name = "UxButtonLoadErrors";
            this.UxButtonLoadErrors.RootElement.ControlBounds = new System.Drawing.Rectangle(9, 636, 137, 30);
            this.UxButtonLoadErrors.Size = new System.Drawing.Size(67, 30);
            this.UxButtonLoadErrors.TabIndex = 1;
            this.UxButtonLoadErrors.Text = "Load";
            this.UxButtonLoadErrors.Click += new System.EventHandler(this.UxButtonLoadErrors_Click);
            // 
            // radGridErrors
            // 
            this.radGridErrors.AutoSizeRows = true;
            this.radGridErrors.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radGridErrors.Location = new System.Drawing.Point(9, 7);
            this.radGridErrors.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.radGridErrors.MasterTemplate.AllowAddNewRow = false;
            this.radGridErrors.MasterTemplate.AllowCellContextMenu = false;
            this.radGridErrors.MasterTemplate.AllowColumnChooser = false;
            this.radGridErrors.MasterTemplate.AllowDeleteRow = false;
            this.radGridErrors.MasterTemplate.AllowDragToGroup = false;
            this.radGridErrors.MasterTemplate.AllowEditRow = false;
            this.radGridErrors.MasterTemplate.EnableFiltering = true;
            this.radGridErrors.MasterTemplate.ShowFilteringRow = false;
            this.radGridErrors.MasterTemplate.ViewDefinition = tableViewDefinition3;
            this.radGridErrors.Name = "radGridErrors";
            // 
            // 
            // 
            this.radGridErrors.RootElement.ControlBounds = new System.Drawing.Rectangle(9, 7, 300, 187);
            this.radGridErrors.ShowGroupPanel = false;
            this.radGridErrors.Size = new System.Drawing.Size(971, 441);
            this.radGridErrors.TabIndex = 0;
            this.radGridErrors.Text = "radGridView1";
            this.radGridErrors.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.radGridErrors_CellClick);
            this.radGridErrors.Click += new System.EventHandler(this.radGridErrors_Click);
            // 
            // UxButtonClose
            // 
            this.UxButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxButtonClose.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxButtonClose.Location = new System.Drawing.Point(16, 727);
            this.UxButtonClose.Margin = new System.Windows.Forms.Padding(4);
            this.UxButtonClose.Name = "UxButtonClose";
            this.UxButtonClose.RootElement.ControlBounds = new System.Drawing.Rectangle(16, 727, 137, 30);
            this.UxButtonClose.Size = new System.Drawing.Size(93, 30);
            this.UxButtonClose.TabIndex = 53;
            this.UxButtonClose.Text = "Close";
            this.UxButtonClose.Click += new System.EventHandler(this.UxButtonClose_Click);
            // 
            // _timerRefresh
            // 
            this._timerRefresh.Interval = 1000;
            this._timerRefresh.Tick += new System.EventHandler(this._timerRefresh_Tick_1);
            // 
            // UxLabelVersion
            // 
            this.UxLabelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UxLabelVersion.AutoSize = true;
            this.UxLabelVersion.Location = new System.Drawing.Point(885, 737);
            this.UxLabelVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.UxLabelVersion.Name = "UxLabelVersion";
            this.UxLabelVersion.Size = new System.Drawing.Size(54, 17);
            this.UxLabelVersion.TabIndex = 54;
            this.UxLabelVersion.Text = "version";
            // 
            // UxCheckBoxWait
            // 
            this.UxCheckBoxWait.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.UxCheckBoxWait.Location = new System.Drawing.Point(117, 731);
            this.UxCheckBoxWait.Margin = new System.Windows.Forms.Padding(4);
            this.UxCheckBoxWait.Name = "UxCheckBoxWait";
            this.UxCheckBoxWait.RootElement.ControlBounds = new System.Drawing.Rectangle(117, 731, 125, 22);
            this.UxCheckBoxWait.RootElement.StretchHorizontally = true;
            this.UxCheckBoxWait.RootElement.StretchVertically = true;
            this.UxCheckBoxWait.Size = new System.Drawing.Size(363, 22);
            this.UxCheckBoxWait.TabIndex = 55;
            this.UxCheckBoxWait.Text = "Close after the current PDF conversion is complete";
            this.UxCheckBoxWait.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.UxCheckBoxWait_ToggleStateChanged);
            // 
            // UxCheckBoxDebug
            // 
            this.UxCheckBoxDebug.Location = new System.Drawing.Point(332, 221);
            this.UxCheckBoxDebug.Name = "UxCheckBoxDebug";
            this.UxCheckBoxDebug.Size = new System.Drawing.Size(149, 22);
            this.UxCheckBoxDebug.TabIndex = 57;
            this.UxCheckBoxDebug.Text = "Enable Debug mode";
            this.UxCheckBoxDebug.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.UxCheckBoxDebug_ToggleStateChanged);
            // 
            // FormConverter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.UxCheckBoxWait);
            this.Controls.Add(this.UxLabelVersion);
            this.Controls.Add(this.UxButtonClose);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "FormConverter";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Skyline PDF Converter Setup";
            this.Load += new System.EventHandler(this.FormConverter_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBoxWebsites.ResumeLayout(false);
            this.groupBoxWebsites.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonDeleteWebsite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelOnline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxWebsiteOnline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonTestURL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxListInstances)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonAddWebsite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonUpdateWebsite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxInstanceErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxInstanceDriver)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxInstanceDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxInstanceUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxInstanceUrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxInstanceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel25)).EndInit();
            this.groupBoxServices.ResumeLayout(false);
            this.groupBoxServices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxPdfConverterStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxOfficeTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxDCStartStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonRestart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonSaveTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxNeeviaTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            this.groupBoxConverters.ResumeLayout(false);
            this.groupBoxConverters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxBusy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelAlreadyAdded)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonDeleteConverter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxOnline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinConverterPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxPdfConverter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridPdfConverter.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridPdfConverter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonAddConverter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxPcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelPcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSpinPriority)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelConnected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonSQLtest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxDatabase)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonResetErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxConversions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxErrorCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridViewJobs.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridViewJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel20)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxEmailErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCompanyName)).EndInit();
            this.UxCompanyName.ResumeLayout(false);
            this.UxCompanyName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSMTPto)).EndInit();
            this.UxSMTPto.ResumeLayout(false);
            this.UxSMTPto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSMTPfrom)).EndInit();
            this.UxSMTPfrom.ResumeLayout(false);
            this.UxSMTPfrom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSMTPpassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSMTPusername)).EndInit();
            this.UxSMTPusername.ResumeLayout(false);
            this.UxSMTPusername.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelSMTP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxSMTPserver)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonNeeviaIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonConverterIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonDebugDir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonNeeviaErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxNeeviaErrorDir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelNeeviaIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxNeeviaInDir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxLabelConverterIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxConverterInDir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxDebugDir)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxTextBoxErrorDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxDropDownListConverters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonClearErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxDateTimePicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonLoadErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridErrors.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxButtonClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxWait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCheckBoxDebug)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
