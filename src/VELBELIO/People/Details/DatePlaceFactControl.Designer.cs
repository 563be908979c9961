namespace VELBELIO.People.Details
{
    partial class DatePlaceFactControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatePlaceFactControl));
            this.eventPlace = new VELBELIO.UI.Common.PlaceAuthorityTextBox();
            this.eventDate = new VELBELIO.Shared.Controls.DateWithIconControl();
            this.labelGlow4 = new System.Windows.Forms.Label();
            this.labelGlow3 = new System.Windows.Forms.Label();
            this.labelGlow2 = new System.Windows.Forms.Label();
            this.labelGlow1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // eventPlace
            // 
            this.eventPlace.AlwaysShowIcon = false;
            resources.ApplyResources(this.eventPlace, "eventPlace");
            this.eventPlace.Name = "eventPlace";
            this.eventPlace.PlaceName = null;
            this.eventPlace.PlaceNameString = "";
            // 
            // eventDate
            // 
            this.eventDate.AlwaysShowIcon = false;
            resources.ApplyResources(this.eventDate, "eventDate");
            this.eventDate.Date = null;
            this.eventDate.DateString = "";
            this.eventDate.Name = "eventDate";
            this.eventDate.NonCriticalParseError = null;
            this.eventDate.Person = null;
            // 
            // labelGlow4
            // 
            resources.ApplyResources(this.labelGlow4, "labelGlow4");
            this.labelGlow4.BackColor = System.Drawing.Color.LightGreen;
            this.labelGlow4.Name = "labelGlow4";
            // 
            // labelGlow3
            // 
            resources.ApplyResources(this.labelGlow3, "labelGlow3");
            this.labelGlow3.BackColor = System.Drawing.Color.LightGreen;
            this.labelGlow3.Name = "labelGlow3";
            // 
            // labelGlow2
            // 
            resources.ApplyResources(this.labelGlow2, "labelGlow2");
            this.labelGlow2.BackColor = System.Drawing.Color.LightGreen;
            this.labelGlow2.Name = "labelGlow2";
            // 
            // labelGlow1
            // 
            resources.ApplyResources(this.labelGlow1, "labelGlow1");
            this.labelGlow1.BackColor = System.Drawing.Color.LightGreen;
            this.labelGlow1.Name = "labelGlow1";
            // 
            // DatePlaceFactControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.eventPlace);
            this.Controls.Add(this.eventDate);
            this.Controls.Add(this.labelGlow4);
            this.Controls.Add(this.labelGlow3);
            this.Controls.Add(this.labelGlow2);
            this.Controls.Add(this.labelGlow1);
            this.Name = "DatePlaceFactControl";
            this.ResumeLayout(false);
        }

        private VELBELIO.Shared.Controls.DateWithIconControl eventDate;
        private VELBELIO.UI.Common.PlaceAuthorityTextBox eventPlace;
        private System.Windows.Forms.Label labelGlow4;
        private System.Windows.Forms.Label labelGlow3;
        private System.Windows.Forms.Label labelGlow2;
        private System.Windows.Forms.Label labelGlow1;
    }
}
