using SAP.Middleware.Connector;

namespace SAPColumnEntity
{
    partial class SAPColumnEntityForm
    {        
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

        private void InitializeComponent()
        {
            this.txtBAPIName = new System.Windows.Forms.TextBox();
            this.btnCreateEntity = new System.Windows.Forms.Button();
            this.lblBAPIName = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtBAPIName
            // 
            this.txtBAPIName.Location = new System.Drawing.Point(109, 50);
            this.txtBAPIName.Name = "txtBAPIName";
            this.txtBAPIName.Size = new System.Drawing.Size(172, 20);
            this.txtBAPIName.TabIndex = 0;
            // 
            // btnCreateEntity
            // 
            this.btnCreateEntity.Location = new System.Drawing.Point(107, 111);
            this.btnCreateEntity.Name = "btnCreateEntity";
            this.btnCreateEntity.Size = new System.Drawing.Size(131, 23);
            this.btnCreateEntity.TabIndex = 1;
            this.btnCreateEntity.Text = "Create Entities";
            this.btnCreateEntity.UseVisualStyleBackColor = true;
            this.btnCreateEntity.Click += new System.EventHandler(this.btnCreateEntity_Click);
            // 
            // lblBAPIName
            // 
            this.lblBAPIName.AutoSize = true;
            this.lblBAPIName.Location = new System.Drawing.Point(41, 56);
            this.lblBAPIName.Name = "lblBAPIName";
            this.lblBAPIName.Size = new System.Drawing.Size(62, 13);
            this.lblBAPIName.TabIndex = 2;
            this.lblBAPIName.Text = "BAPI Name";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(391, 50);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 13);
            this.lblMessage.TabIndex = 3;
            // 
            // SAPColumnEntityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(599, 276);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblBAPIName);
            this.Controls.Add(this.btnCreateEntity);
            this.Controls.Add(this.txtBAPIName);
            this.Name = "SAPColumnEntityForm";
            this.Text = "SAP Column Constant Generator";
            this.Load += new System.EventHandler(this.SAPColumnEntityForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtBAPIName;
        private System.Windows.Forms.Button btnCreateEntity;
        private System.Windows.Forms.Label lblBAPIName;
        private System.Windows.Forms.Label lblMessage;
        private System.ComponentModel.IContainer components;
    }
}
