namespace Hex2BinUtil
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.inputFile = new System.Windows.Forms.TextBox();
            this.inFile = new System.Windows.Forms.Button();
            this.outputFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ExitButton = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.statusupdate = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // inputFile
            // 
            this.inputFile.Location = new System.Drawing.Point(31, 12);
            this.inputFile.Name = "inputFile";
            this.inputFile.Size = new System.Drawing.Size(458, 20);
            this.inputFile.TabIndex = 0;
            // 
            // inFile
            // 
            this.inFile.Location = new System.Drawing.Point(521, 10);
            this.inFile.Name = "inFile";
            this.inFile.Size = new System.Drawing.Size(75, 23);
            this.inFile.TabIndex = 1;
            this.inFile.Text = "Input File";
            this.inFile.UseVisualStyleBackColor = true;
            this.inFile.Click += new System.EventHandler(this.inFile_Click);
            // 
            // outputFile
            // 
            this.outputFile.Location = new System.Drawing.Point(31, 65);
            this.outputFile.Name = "outputFile";
            this.outputFile.Size = new System.Drawing.Size(458, 20);
            this.outputFile.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(518, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "output File";
            // 
            // ExitButton
            // 
            this.ExitButton.Location = new System.Drawing.Point(413, 217);
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Size = new System.Drawing.Size(75, 23);
            this.ExitButton.TabIndex = 4;
            this.ExitButton.Text = "Exit";
            this.ExitButton.UseVisualStyleBackColor = true;
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 227);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Status:";
            // 
            // statusupdate
            // 
            this.statusupdate.AutoSize = true;
            this.statusupdate.Location = new System.Drawing.Point(84, 227);
            this.statusupdate.Name = "statusupdate";
            this.statusupdate.Size = new System.Drawing.Size(0, 13);
            this.statusupdate.TabIndex = 6;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 254);
            this.Controls.Add(this.statusupdate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ExitButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.outputFile);
            this.Controls.Add(this.inFile);
            this.Controls.Add(this.inputFile);
            this.Name = "Form1";
            this.Text = "HeaderAdd2Bin";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox inputFile;
        private System.Windows.Forms.Button inFile;
        private System.Windows.Forms.TextBox outputFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button ExitButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label statusupdate;
    }
}
