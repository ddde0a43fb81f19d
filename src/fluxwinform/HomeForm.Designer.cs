namespace MIROLIX.Flux.Windows.Worker.WinForm
{
    partial class HomeForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            PresentationControls.CheckBoxProperties checkBoxProperties1 = new PresentationControls.CheckBoxProperties();
            PresentationControls.CheckBoxProperties checkBoxProperties2 = new PresentationControls.CheckBoxProperties();
            this.tabEventLogEntry = new System.Windows.Forms.TabControl();
            this.tabGridEventLogEntry = new System.Windows.Forms.TabPage();
            this.lstEventLog = new System.Windows.Forms.ListView();
            this.btnStart = new System.Windows.Forms.Button();
            this.lblEventTypes = new System.Windows.Forms.Label();
            this.cmdEventLogEntryTypes = new PresentationControls.CheckBoxComboBox();
            this.chkUpdateEventLogEntries = new System.Windows.Forms.CheckBox();
            this.btnClearEventLogEntries = new System.Windows.Forms.Button();
            this.tabGridProcessLog = new System.Windows.Forms.TabPage();
            this.lstProcessLogEntry = new System.Windows.Forms.ListView();
            this.lblProcessLogEntryType = new System.Windows.Forms.Label();
            this.cmdProcessLogEntryTypes = new PresentationControls.CheckBoxComboBox();
            this.chkUpdateProcessLogEntries = new System.Windows.Forms.CheckBox();
            this.btnClearProcessLogEntries = new System.Windows.Forms.Button();
            this.tabConsoleEventLogEntry = new System.Windows.Forms.TabPage();
            this.textViewer = new System.Windows.Forms.TextBox();
            this.tabProcessThreads = new System.Windows.Forms.TabPage();
            this.dtgProcessThreads = new System.Windows.Forms.DataGridView();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnUpdateRequest = new System.Windows.Forms.Button();
            this.dtgWorkerSettings = new System.Windows.Forms.DataGridView();
            this.tabStats = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnTriggerCheckUpdateProcess = new System.Windows.Forms.Button();
            this.btnTriggerForceExecutionProcess = new System.Windows.Forms.Button();
            this.btnTriggerReportStats = new System.Windows.Forms.Button();
            this.txtRequestSample = new System.Windows.Forms.TextBox();
            this.tabEventLogEntry.SuspendLayout();
            this.tabGridEventLogEntry.SuspendLayout();
            this.tabGridProcessLog.SuspendLayout();
            this.tabConsoleEventLogEntry.SuspendLayout();
            this.tabProcessThreads.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgProcessThreads)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgWorkerSettings)).BeginInit();
            this.tabStats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabEventLogEntry
            // 
            this.tabEventLogEntry.Controls.Add(this.tabGridEventLogEntry);
            this.tabEventLogEntry.Controls.Add(this.tabGridProcessLog);
            this.tabEventLogEntry.Controls.Add(this.tabConsoleEventLogEntry);
            this.tabEventLogEntry.Controls.Add(this.tabProcessThreads);
            this.tabEventLogEntry.Controls.Add(this.tabPage1);
            this.tabEventLogEntry.Controls.Add(this.tabStats);
            this.tabEventLogEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabEventLogEntry.Location = new System.Drawing.Point(0, 0);
            this.tabEventLogEntry.Name = "tabEventLogEntry";
            this.tabEventLogEntry.SelectedIndex = 0;
            this.tabEventLogEntry.Size = new System.Drawing.Size(1246, 805);
            this.tabEventLogEntry.TabIndex = 1;
            // 
            // tabGridEventLogEntry
            // 
            this.tabGridEventLogEntry.Controls.Add(this.lstEventLog);
            this.tabGridEventLogEntry.Controls.Add(this.btnStart);
            this.tabGridEventLogEntry.Controls.Add(this.lblEventTypes);
            this.tabGridEventLogEntry.Controls.Add(this.cmdEventLogEntryTypes);
            this.tabGridEventLogEntry.Controls.Add(this.chkUpdateEventLogEntries);
            this.tabGridEventLogEntry.Controls.Add(this.btnClearEventLogEntries);
            this.tabGridEventLogEntry.Location = new System.Drawing.Point(4, 22);
            this.tabGridEventLogEntry.Name = "tabGridEventLogEntry";
            this.tabGridEventLogEntry.Padding = new System.Windows.Forms.Padding(3);
            this.tabGridEventLogEntry.Size = new System.Drawing.Size(1238, 779);
            this.tabGridEventLogEntry.TabIndex = 1;
            this.tabGridEventLogEntry.Text = "EventLog";
            this.tabGridEventLogEntry.UseVisualStyleBackColor = true;
            // 
            // lstEventLog
            // 
            this.lstEventLog.AllowColumnReorder = true;
            this.lstEventLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lstEventLog.FullRowSelect = true;
            this.lstEventLog.GridLines = true;
            this.lstEventLog.HideSelection = false;
            this.lstEventLog.Location = new System.Drawing.Point(3, 37);
            this.lstEventLog.Name = "lstEventLog";
            this.lstEventLog.ShowItemToolTips = true;
            this.lstEventLog.Size = new System.Drawing.Size(1232, 739);
            this.lstEventLog.TabIndex = 7;
            this.lstEventLog.UseCompatibleStateImageBehavior = false;
            this.lstEventLog.View = System.Windows.Forms.View.Details;
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(1148, 8);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 6;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // lblEventTypes
            // 
            this.lblEventTypes.AutoSize = true;
            this.lblEventTypes.Location = new System.Drawing.Point(222, 14);
            this.lblEventTypes.Name = "lblEventTypes";
            this.lblEventTypes.Size = new System.Drawing.Size(64, 13);
            this.lblEventTypes.TabIndex = 5;
            this.lblEventTypes.Text = "EventTypes";
            // 
            // cmdEventLogEntryTypes
            // 
            checkBoxProperties1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdEventLogEntryTypes.CheckBoxProperties = checkBoxProperties1;
            this.cmdEventLogEntryTypes.DisplayMemberSingleItem = "";
            this.cmdEventLogEntryTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdEventLogEntryTypes.FormattingEnabled = true;
            this.cmdEventLogEntryTypes.Location = new System.Drawing.Point(292, 10);
            this.cmdEventLogEntryTypes.Name = "cmdEventLogEntryTypes";
            this.cmdEventLogEntryTypes.Size = new System.Drawing.Size(313, 21);
            this.cmdEventLogEntryTypes.TabIndex = 4;
            // 
            // chkUpdateEventLogEntries
            // 
            this.chkUpdateEventLogEntries.AutoSize = true;
            this.chkUpdateEventLogEntries.Checked = true;
            this.chkUpdateEventLogEntries.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdateEventLogEntries.Location = new System.Drawing.Point(135, 13);
            this.chkUpdateEventLogEntries.Name = "chkUpdateEventLogEntries";
            this.chkUpdateEventLogEntries.Size = new System.Drawing.Size(63, 17);
            this.chkUpdateEventLogEntries.TabIndex = 2;
            this.chkUpdateEventLogEntries.Text = "Refresh";
            this.chkUpdateEventLogEntries.UseVisualStyleBackColor = true;
            // 
            // btnClearEventLogEntries
            // 
            this.btnClearEventLogEntries.Location = new System.Drawing.Point(8, 8);
            this.btnClearEventLogEntries.Name = "btnClearEventLogEntries";
            this.btnClearEventLogEntries.Size = new System.Drawing.Size(75, 23);
            this.btnClearEventLogEntries.TabIndex = 1;
            this.btnClearEventLogEntries.Text = "Clear Log";
            this.btnClearEventLogEntries.UseVisualStyleBackColor = true;
            this.btnClearEventLogEntries.Click += new System.EventHandler(this.btnClearEventLogEntries_Click);
            // 
            // tabGridProcessLog
            // 
            this.tabGridProcessLog.Controls.Add(this.lstProcessLogEntry);
            this.tabGridProcessLog.Controls.Add(this.lblProcessLogEntryType);
            this.tabGridProcessLog.Controls.Add(this.cmdProcessLogEntryTypes);
            this.tabGridProcessLog.Controls.Add(this.chkUpdateProcessLogEntries);
            this.tabGridProcessLog.Controls.Add(this.btnClearProcessLogEntries);
            this.tabGridProcessLog.Location = new System.Drawing.Point(4, 22);
            this.tabGridProcessLog.Name = "tabGridProcessLog";
            this.tabGridProcessLog.Size = new System.Drawing.Size(1238, 779);
            this.tabGridProcessLog.TabIndex = 2;
            this.tabGridProcessLog.Text = "ProcessLog";
            this.tabGridProcessLog.UseVisualStyleBackColor = true;
            // 
            // lstProcessLogEntry
            // 
            this.lstProcessLogEntry.AllowColumnReorder = true;
            this.lstProcessLogEntry.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lstProcessLogEntry.FullRowSelect = true;
            this.lstProcessLogEntry.GridLines = true;
            this.lstProcessLogEntry.HideSelection = false;
            this.lstProcessLogEntry.Location = new System.Drawing.Point(0, 40);
            this.lstProcessLogEntry.Name = "lstProcessLogEntry";
            this.lstProcessLogEntry.ShowItemToolTips = true;
            this.lstProcessLogEntry.Size = new System.Drawing.Size(1238, 739);
            this.lstProcessLogEntry.TabIndex = 8;
            this.lstProcessLogEntry.UseCompatibleStateImageBehavior = false;
            this.lstProcessLogEntry.View = System.Windows.Forms.View.Details;
            // 
            // lblProcessLogEntryType
            // 
            this.lblProcessLogEntryType.AutoSize = true;
            this.lblProcessLogEntryType.Location = new System.Drawing.Point(223, 17);
            this.lblProcessLogEntryType.Name = "lblProcessLogEntryType";
            this.lblProcessLogEntryType.Size = new System.Drawing.Size(87, 13);
            this.lblProcessLogEntryType.TabIndex = 7;
            this.lblProcessLogEntryType.Text = "ProcessLogType";
            // 
            // cmdProcessLogEntryTypes
            // 
            checkBoxProperties2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdProcessLogEntryTypes.CheckBoxProperties = checkBoxProperties2;
            this.cmdProcessLogEntryTypes.DisplayMemberSingleItem = "";
            this.cmdProcessLogEntryTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdProcessLogEntryTypes.FormattingEnabled = true;
            this.cmdProcessLogEntryTypes.Location = new System.Drawing.Point(316, 13);
            this.cmdProcessLogEntryTypes.Name = "cmdProcessLogEntryTypes";
            this.cmdProcessLogEntryTypes.Size = new System.Drawing.Size(792, 21);
            this.cmdProcessLogEntryTypes.TabIndex = 6;
            // 
            // chkUpdateProcessLogEntries
            // 
            this.chkUpdateProcessLogEntries.AutoSize = true;
            this.chkUpdateProcessLogEntries.Checked = true;
            this.chkUpdateProcessLogEntries.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdateProcessLogEntries.Location = new System.Drawing.Point(135, 16);
            this.chkUpdateProcessLogEntries.Name = "chkUpdateProcessLogEntries";
            this.chkUpdateProcessLogEntries.Size = new System.Drawing.Size(63, 17);
            this.chkUpdateProcessLogEntries.TabIndex = 4;
            this.chkUpdateProcessLogEntries.Text = "Refresh";
            this.chkUpdateProcessLogEntries.UseVisualStyleBackColor = true;
            // 
            // btnClearProcessLogEntries
            // 
            this.btnClearProcessLogEntries.Location = new System.Drawing.Point(8, 11);
            this.btnClearProcessLogEntries.Name = "btnClearProcessLogEntries";
            this.btnClearProcessLogEntries.Size = new System.Drawing.Size(75, 23);
            this.btnClearProcessLogEntries.TabIndex = 3;
            this.btnClearProcessLogEntries.Text = "Clear Log";
            this.btnClearProcessLogEntries.UseVisualStyleBackColor = true;
            this.btnClearProcessLogEntries.Click += new System.EventHandler(this.btnClearProcessLogEntries_Click);
            // 
            // tabConsoleEventLogEntry
            // 
            this.tabConsoleEventLogEntry.Controls.Add(this.textViewer);
            this.tabConsoleEventLogEntry.Location = new System.Drawing.Point(4, 22);
            this.tabConsoleEventLogEntry.Name = "tabConsoleEventLogEntry";
            this.tabConsoleEventLogEntry.Padding = new System.Windows.Forms.Padding(3);
            this.tabConsoleEventLogEntry.Size = new System.Drawing.Size(1238, 779);
            this.tabConsoleEventLogEntry.TabIndex = 0;
            this.tabConsoleEventLogEntry.Text = "Console";
            this.tabConsoleEventLogEntry.UseVisualStyleBackColor = true;
            // 
            // textViewer
            // 
            this.textViewer.BackColor = System.Drawing.SystemColors.WindowText;
            this.textViewer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textViewer.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textViewer.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.textViewer.Location = new System.Drawing.Point(3, 179);
            this.textViewer.Multiline = true;
            this.textViewer.Name = "textViewer";
            this.textViewer.ReadOnly = true;
            this.textViewer.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textViewer.Size = new System.Drawing.Size(1232, 597);
            this.textViewer.TabIndex = 1;
            // 
            // tabProcessThreads
            // 
            this.tabProcessThreads.Controls.Add(this.dtgProcessThreads);
            this.tabProcessThreads.Location = new System.Drawing.Point(4, 22);
            this.tabProcessThreads.Name = "tabProcessThreads";
            this.tabProcessThreads.Size = new System.Drawing.Size(1238, 779);
            this.tabProcessThreads.TabIndex = 3;
            this.tabProcessThreads.Text = "Process Threads";
            this.tabProcessThreads.UseVisualStyleBackColor = true;
            // 
            // dtgProcessThreads
            // 
            this.dtgProcessThreads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtgProcessThreads.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dtgProcessThreads.Location = new System.Drawing.Point(0, 40);
            this.dtgProcessThreads.Name = "dtgProcessThreads";
            this.dtgProcessThreads.Size = new System.Drawing.Size(1238, 739);
            this.dtgProcessThreads.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtRequestSample);
            this.tabPage1.Controls.Add(this.btnTriggerReportStats);
            this.tabPage1.Controls.Add(this.btnTriggerForceExecutionProcess);
            this.tabPage1.Controls.Add(this.btnTriggerCheckUpdateProcess);
            this.tabPage1.Controls.Add(this.btnUpdateRequest);
            this.tabPage1.Controls.Add(this.dtgWorkerSettings);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(1238, 779);
            this.tabPage1.TabIndex = 4;
            this.tabPage1.Text = "Worker Settings";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnUpdateRequest
            // 
            this.btnUpdateRequest.Location = new System.Drawing.Point(9, 14);
            this.btnUpdateRequest.Name = "btnUpdateRequest";
            this.btnUpdateRequest.Size = new System.Drawing.Size(129, 23);
            this.btnUpdateRequest.TabIndex = 1;
            this.btnUpdateRequest.Text = "UpdateRequest";
            this.btnUpdateRequest.UseVisualStyleBackColor = true;
            this.btnUpdateRequest.Click += new System.EventHandler(this.btnUpdateRequest_Click);
            // 
            // dtgWorkerSettings
            // 
            this.dtgWorkerSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtgWorkerSettings.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dtgWorkerSettings.Location = new System.Drawing.Point(0, 54);
            this.dtgWorkerSettings.Name = "dtgWorkerSettings";
            this.dtgWorkerSettings.Size = new System.Drawing.Size(1238, 725);
            this.dtgWorkerSettings.TabIndex = 0;
            // 
            // tabStats
            // 
            this.tabStats.Controls.Add(this.dataGridView1);
            this.tabStats.Location = new System.Drawing.Point(4, 22);
            this.tabStats.Name = "tabStats";
            this.tabStats.Size = new System.Drawing.Size(1238, 779);
            this.tabStats.TabIndex = 5;
            this.tabStats.Text = "Stats";
            this.tabStats.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(3, 29);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1205, 150);
            this.dataGridView1.TabIndex = 0;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "InfoObject";
            this.dataGridViewTextBoxColumn1.HeaderText = "InfoObject";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // btnTriggerCheckUpdateProcess
            // 
            this.btnTriggerCheckUpdateProcess.Location = new System.Drawing.Point(155, 14);
            this.btnTriggerCheckUpdateProcess.Name = "btnTriggerCheckUpdateProcess";
            this.btnTriggerCheckUpdateProcess.Size = new System.Drawing.Size(128, 23);
            this.btnTriggerCheckUpdateProcess.TabIndex = 2;
            this.btnTriggerCheckUpdateProcess.Text = "CheckUpdateProcess";
            this.btnTriggerCheckUpdateProcess.UseVisualStyleBackColor = true;
            this.btnTriggerCheckUpdateProcess.Click += new System.EventHandler(this.btnTriggerCheckUpdateProcess_Click);
            // 
            // btnTriggerForceExecutionProcess
            // 
            this.btnTriggerForceExecutionProcess.Location = new System.Drawing.Point(289, 14);
            this.btnTriggerForceExecutionProcess.Name = "btnTriggerForceExecutionProcess";
            this.btnTriggerForceExecutionProcess.Size = new System.Drawing.Size(128, 23);
            this.btnTriggerForceExecutionProcess.TabIndex = 3;
            this.btnTriggerForceExecutionProcess.Text = "ForceExecutionProcess";
            this.btnTriggerForceExecutionProcess.UseVisualStyleBackColor = true;
            this.btnTriggerForceExecutionProcess.Click += new System.EventHandler(this.btnTriggerForceExecutionProcess_Click);
            // 
            // btnTriggerReportStats
            // 
            this.btnTriggerReportStats.Location = new System.Drawing.Point(423, 14);
            this.btnTriggerReportStats.Name = "btnTriggerReportStats";
            this.btnTriggerReportStats.Size = new System.Drawing.Size(128, 23);
            this.btnTriggerReportStats.TabIndex = 4;
            this.btnTriggerReportStats.Text = "ReportStats";
            this.btnTriggerReportStats.UseVisualStyleBackColor = true;
            this.btnTriggerReportStats.Click += new System.EventHandler(this.btnTriggerReportStats_Click);
            // 
            // txtRequestSample
            // 
            this.txtRequestSample.Location = new System.Drawing.Point(557, 17);
            this.txtRequestSample.Name = "txtRequestSample";
            this.txtRequestSample.Size = new System.Drawing.Size(673, 20);
            this.txtRequestSample.TabIndex = 5;
            // 
            // HomeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1246, 805);
            this.Controls.Add(this.tabEventLogEntry);
            this.Name = "HomeForm";
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HomeForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HomeForm_FormClosed);
            this.Load += new System.EventHandler(this.HomeForm_Load);
            this.tabEventLogEntry.ResumeLayout(false);
            this.tabGridEventLogEntry.ResumeLayout(false);
            this.tabGridEventLogEntry.PerformLayout();
            this.tabGridProcessLog.ResumeLayout(false);
            this.tabGridProcessLog.PerformLayout();
            this.tabConsoleEventLogEntry.ResumeLayout(false);
            this.tabConsoleEventLogEntry.PerformLayout();
            this.tabProcessThreads.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtgProcessThreads)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgWorkerSettings)).EndInit();
            this.tabStats.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabEventLogEntry;
        private System.Windows.Forms.TabPage tabConsoleEventLogEntry;
        private System.Windows.Forms.TextBox textViewer;
        private System.Windows.Forms.TabPage tabGridEventLogEntry;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.TabPage tabGridProcessLog;
        private System.Windows.Forms.Button btnClearEventLogEntries;
        private System.Windows.Forms.CheckBox chkUpdateEventLogEntries;
        private System.Windows.Forms.CheckBox chkUpdateProcessLogEntries;
        private System.Windows.Forms.Button btnClearProcessLogEntries;
        private System.Windows.Forms.TabPage tabProcessThreads;
        private System.Windows.Forms.DataGridView dtgProcessThreads;
        private System.Windows.Forms.TabPage tabPage1;
        private PresentationControls.CheckBoxComboBox cmdEventLogEntryTypes;
        private System.Windows.Forms.Label lblEventTypes;
        private System.Windows.Forms.Label lblProcessLogEntryType;
        private PresentationControls.CheckBoxComboBox cmdProcessLogEntryTypes;
        private System.Windows.Forms.TabPage tabStats;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridView dtgWorkerSettings;
        private System.Windows.Forms.Button btnUpdateRequest;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.ListView lstEventLog;
        private System.Windows.Forms.ListView lstProcessLogEntry;
        private System.Windows.Forms.Button btnTriggerForceExecutionProcess;
        private System.Windows.Forms.Button btnTriggerCheckUpdateProcess;
        private System.Windows.Forms.Button btnTriggerReportStats;
        private System.Windows.Forms.TextBox txtRequestSample;
    }
}
