namespace USBWS
{
  partial class StickWeather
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
      this.temperatureLabel = new System.Windows.Forms.Label();
      this.pressureLabel = new System.Windows.Forms.Label();
      this.humidityLabel = new System.Windows.Forms.Label();
      this.dewpointLabel = new System.Windows.Forms.Label();
      this.portList = new System.Windows.Forms.ComboBox();
      this.statusLabel = new System.Windows.Forms.Label();
      this.pollTimer = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // temperatureLabel
      // 
      this.temperatureLabel.Location = new System.Drawing.Point(12, 9);
      this.temperatureLabel.Name = "temperatureLabel";
      this.temperatureLabel.Size = new System.Drawing.Size(260, 23);
      // 
      // pressureLabel
      // 
      this.pressureLabel.Location = new System.Drawing.Point(12, 32);
      this.pressureLabel.Name = "pressureLabel";
      this.pressureLabel.Size = new System.Drawing.Size(260, 23);
      // 
      // humidityLabel
      // 
      this.humidityLabel.Location = new System.Drawing.Point(12, 55);
      this.humidityLabel.Name = "humidityLabel";
      this.humidityLabel.Size = new System.Drawing.Size(260, 23);
      // 
      // dewpointLabel
      // 
      this.dewpointLabel.Location = new System.Drawing.Point(12, 78);
      this.dewpointLabel.Name = "dewpointLabel";
      this.dewpointLabel.Size = new System.Drawing.Size(260, 23);
      // 
      // portList
      // 
      this.portList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.portList.Location = new System.Drawing.Point(12, 106);
      this.portList.Name = "portList";
      this.portList.Size = new System.Drawing.Size(260, 21);
      this.portList.SelectionChangeCommitted += new System.EventHandler(this.portList_SelectionChangeCommitted);
      // 
      // statusLabel
      // 
      this.statusLabel.Location = new System.Drawing.Point(12, 133);
      this.statusLabel.Name = "statusLabel";
      this.statusLabel.Size = new System.Drawing.Size(260, 40);
      // 
      // pollTimer
      // 
      this.pollTimer.Interval = 200;
      this.pollTimer.Tick += new System.EventHandler(this.pollTimer_Tick);
      // 
      // StickWeather
      // 
      this.ClientSize = new System.Drawing.Size(284, 182);
      this.Controls.Add(this.temperatureLabel);
      this.Controls.Add(this.pressureLabel);
      this.Controls.Add(this.humidityLabel);
      this.Controls.Add(this.dewpointLabel);
      this.Controls.Add(this.portList);
      this.Controls.Add(this.statusLabel);
      this.Name = "StickWeather";
      this.Text = "USB Weather Stick";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StickWeather_FormClosing);
      this.ResumeLayout(false);
    }

    #endregion

    internal System.Windows.Forms.Label temperatureLabel;
    internal System.Windows.Forms.Label pressureLabel;
    internal System.Windows.Forms.Label humidityLabel;
    internal System.Windows.Forms.Label dewpointLabel;
    private System.Windows.Forms.ComboBox portList;
    private System.Windows.Forms.Label statusLabel;
    private System.Windows.Forms.Timer pollTimer;
  }
}
