namespace VELBELIO.People
{
  partial class ModuleComponent
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public ModuleComponent()
    {
      this.InitializeComponent();
    }

    public ModuleComponent(System.ComponentModel.IContainer container)
    {
      container.Add(this);

      this.InitializeComponent();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleComponent));
      this.menuMain = new System.Windows.Forms.MenuStrip();
      this.peopleMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAddPerson = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAddFather = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAddMother = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAddSpouse = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAddChild = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAddUnrelated = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAttachDetach = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAttachFather = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAttachMother = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAttachSpouse = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAttachChild = new System.Windows.Forms.ToolStripMenuItem();
      this.menuDetachPerson = new System.Windows.Forms.ToolStripMenuItem();
      this.menuProfilePicture = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAddNewPicture = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEditProfilePicture = new System.Windows.Forms.ToolStripMenuItem();
      this.menuLinkToExistingPicture = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorProfilePicture1 = new System.Windows.Forms.ToolStripSeparator();
      this.menuViewPicture = new System.Windows.Forms.ToolStripMenuItem();
      this.menuRemoveProfilePicture = new System.Windows.Forms.ToolStripMenuItem();
      this.menuDeletePerson = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.menuAddBookmark = new System.Windows.Forms.ToolStripMenuItem();
      this.menuDeleteBookmark = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.menuPersonIndex = new System.Windows.Forms.ToolStripMenuItem();
      this.menuGoToHome = new System.Windows.Forms.ToolStripMenuItem();
      this.menuSetAsHome = new System.Windows.Forms.ToolStripMenuItem();
      this.menuSetSpouseOrder = new System.Windows.Forms.ToolStripMenuItem();
      this.menuMergePeople = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.menuExportBranch = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.addPersonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleAddFatherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleAddMotherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleAddSpouseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleAddChildToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleAddUnrelatedPersonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleAttachDetachPeopleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleAttachFatherMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleAttachMotherMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleAttachSpouseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleAttachChildMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorAttachDetach = new System.Windows.Forms.ToolStripSeparator();
      this.peopleDetachPersonMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleDeletePersonMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
      this.addBookmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.deleteBookmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
      this.indexOfIndividualsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleViewHomePersonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.peopleSetAsHomePersonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.sortRelationshipsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mergeIndividualsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuMain.SuspendLayout();
      // 
      // menuMain
      // 
      this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.peopleMenu});
      resources.ApplyResources(this.menuMain, "menuMain");
      this.menuMain.Name = "menuMain";
      // 
      // peopleMenu
      // 
      resources.ApplyResources(this.peopleMenu, "peopleMenu");
      this.peopleMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAddPerson,
            this.menuAttachDetach,
            this.menuProfilePicture,
            this.menuDeletePerson,
            this.toolStripSeparator1,
            this.menuAddBookmark,
            this.menuDeleteBookmark,
            this.toolStripSeparator2,
            this.menuPersonIndex,
            this.menuGoToHome,
            this.menuSetAsHome,
            this.menuSetSpouseOrder,
            this.menuMergePeople,
            this.toolStripSeparator3,
            this.menuExportBranch});
      this.peopleMenu.Name = "peopleMenu";
      // 
      // menuAddPerson
      // 
      resources.ApplyResources(this.menuAddPerson, "menuAddPerson");
      this.menuAddPerson.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAddFather,
            this.menuAddMother,
            this.menuAddSpouse,
            this.menuAddChild,
            this.menuAddUnrelated});
      this.menuAddPerson.Name = "menuAddPerson";
      // 
      // menuAddFather
      // 
      resources.ApplyResources(this.menuAddFather, "menuAddFather");
      this.menuAddFather.Name = "menuAddFather";
      // 
      // menuAddMother
      // 
      resources.ApplyResources(this.menuAddMother, "menuAddMother");
      this.menuAddMother.Name = "menuAddMother";
      // 
      // menuAddSpouse
      // 
      resources.ApplyResources(this.menuAddSpouse, "menuAddSpouse");
      this.menuAddSpouse.Name = "menuAddSpouse";
      // 
      // menuAddChild
      // 
      resources.ApplyResources(this.menuAddChild, "menuAddChild");
      this.menuAddChild.Name = "menuAddChild";
      // 
      // menuAddUnrelated
      // 
      resources.ApplyResources(this.menuAddUnrelated, "menuAddUnrelated");
      this.menuAddUnrelated.Name = "menuAddUnrelated";
      // 
      // menuAttachDetach
      // 
      resources.ApplyResources(this.menuAttachDetach, "menuAttachDetach");
      this.menuAttachDetach.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAttachFather,
            this.menuAttachMother,
            this.menuAttachSpouse,
            this.menuAttachChild,
            this.menuDetachPerson});
      this.menuAttachDetach.Name = "menuAttachDetach";
      // 
      // menuAttachFather
      // 
      resources.ApplyResources(this.menuAttachFather, "menuAttachFather");
      this.menuAttachFather.Name = "menuAttachFather";
      // 
      // menuAttachMother
      // 
      resources.ApplyResources(this.menuAttachMother, "menuAttachMother");
      this.menuAttachMother.Name = "menuAttachMother";
      // 
      // menuAttachSpouse
      // 
      resources.ApplyResources(this.menuAttachSpouse, "menuAttachSpouse");
      this.menuAttachSpouse.Name = "menuAttachSpouse";
      // 
      // menuAttachChild
      // 
      resources.ApplyResources(this.menuAttachChild, "menuAttachChild");
      this.menuAttachChild.Name = "menuAttachChild";
      // 
      // menuDetachPerson
      // 
      resources.ApplyResources(this.menuDetachPerson, "menuDetachPerson");
      this.menuDetachPerson.Name = "menuDetachPerson";
      // 
      // menuProfilePicture
      // 
      resources.ApplyResources(this.menuProfilePicture, "menuProfilePicture");
      this.menuProfilePicture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAddNewPicture,
            this.menuEditProfilePicture,
            this.menuLinkToExistingPicture,
            this.toolStripSeparatorProfilePicture1,
            this.menuViewPicture,
            this.menuRemoveProfilePicture});
      this.menuProfilePicture.Name = "menuProfilePicture";
      // 
      // menuAddNewPicture
      // 
      resources.ApplyResources(this.menuAddNewPicture, "menuAddNewPicture");
      this.menuAddNewPicture.Name = "menuAddNewPicture";
      // 
      // menuEditProfilePicture
      // 
      resources.ApplyResources(this.menuEditProfilePicture, "menuEditProfilePicture");
      this.menuEditProfilePicture.Name = "menuEditProfilePicture";
      // 
      // menuLinkToExistingPicture
      // 
      resources.ApplyResources(this.menuLinkToExistingPicture, "menuLinkToExistingPicture");
      this.menuLinkToExistingPicture.Name = "menuLinkToExistingPicture";
      // 
      // toolStripSeparatorProfilePicture1
      // 
      resources.ApplyResources(this.toolStripSeparatorProfilePicture1, "toolStripSeparatorProfilePicture1");
      this.toolStripSeparatorProfilePicture1.Name = "toolStripSeparatorProfilePicture1";
      // 
      // menuViewPicture
      // 
      resources.ApplyResources(this.menuViewPicture, "menuViewPicture");
      this.menuViewPicture.Name = "menuViewPicture";
      // 
      // menuRemoveProfilePicture
      // 
      resources.ApplyResources(this.menuRemoveProfilePicture, "menuRemoveProfilePicture");
      this.menuRemoveProfilePicture.Name = "menuRemoveProfilePicture";
      // 
      // menuDeletePerson
      // 
      resources.ApplyResources(this.menuDeletePerson, "menuDeletePerson");
      this.menuDeletePerson.Name = "menuDeletePerson";
      // 
      // toolStripSeparator1
      // 
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      // 
      // menuAddBookmark
      // 
      resources.ApplyResources(this.menuAddBookmark, "menuAddBookmark");
      this.menuAddBookmark.Name = "menuAddBookmark";
      // 
      // menuDeleteBookmark
      // 
      resources.ApplyResources(this.menuDeleteBookmark, "menuDeleteBookmark");
      this.menuDeleteBookmark.Name = "menuDeleteBookmark";
      // 
      // toolStripSeparator2
      // 
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      // 
      // menuPersonIndex
      // 
      resources.ApplyResources(this.menuPersonIndex, "menuPersonIndex");
      this.menuPersonIndex.Name = "menuPersonIndex";
      // 
      // menuGoToHome
      // 
      resources.ApplyResources(this.menuGoToHome, "menuGoToHome");
      this.menuGoToHome.Name = "menuGoToHome";
      // 
      // menuSetAsHome
      // 
      resources.ApplyResources(this.menuSetAsHome, "menuSetAsHome");
      this.menuSetAsHome.Name = "menuSetAsHome";
      // 
      // menuSetSpouseOrder
      // 
      resources.ApplyResources(this.menuSetSpouseOrder, "menuSetSpouseOrder");
      this.menuSetSpouseOrder.Name = "menuSetSpouseOrder";
      // 
      // menuMergePeople
      // 
      resources.ApplyResources(this.menuMergePeople, "menuMergePeople");
      this.menuMergePeople.Name = "menuMergePeople";
      // 
      // toolStripSeparator3
      // 
      resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      // 
      // menuExportBranch
      // 
      resources.ApplyResources(this.menuExportBranch, "menuExportBranch");
      this.menuExportBranch.Name = "menuExportBranch";
      // 
      // peopleToolStripMenuItem
      // 
      resources.ApplyResources(this.peopleToolStripMenuItem, "peopleToolStripMenuItem");
      this.peopleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPersonToolStripMenuItem,
            this.peopleAttachDetachPeopleMenuItem,
            this.peopleDeletePersonMenuItem,
            this.toolStripSeparator7,
            this.addBookmarkToolStripMenuItem,
            this.deleteBookmarkToolStripMenuItem,
            this.toolStripMenuItem7,
            this.indexOfIndividualsToolStripMenuItem,
            this.peopleViewHomePersonToolStripMenuItem,
            this.peopleSetAsHomePersonToolStripMenuItem,
            this.sortRelationshipsToolStripMenuItem,
            this.mergeIndividualsToolStripMenuItem});
      this.peopleToolStripMenuItem.Name = "peopleToolStripMenuItem";
      this.peopleToolStripMenuItem.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      // 
      // addPersonToolStripMenuItem
      // 
      resources.ApplyResources(this.addPersonToolStripMenuItem, "addPersonToolStripMenuItem");
      this.addPersonToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.peopleAddFatherToolStripMenuItem,
            this.peopleAddMotherToolStripMenuItem,
            this.peopleAddSpouseToolStripMenuItem,
            this.peopleAddChildToolStripMenuItem,
            this.peopleAddUnrelatedPersonToolStripMenuItem});
      this.addPersonToolStripMenuItem.Name = "addPersonToolStripMenuItem";
      // 
      // peopleAddFatherToolStripMenuItem
      // 
      resources.ApplyResources(this.peopleAddFatherToolStripMenuItem, "peopleAddFatherToolStripMenuItem");
      this.peopleAddFatherToolStripMenuItem.Name = "peopleAddFatherToolStripMenuItem";
      // 
      // peopleAddMotherToolStripMenuItem
      // 
      resources.ApplyResources(this.peopleAddMotherToolStripMenuItem, "peopleAddMotherToolStripMenuItem");
      this.peopleAddMotherToolStripMenuItem.Name = "peopleAddMotherToolStripMenuItem";
      // 
      // peopleAddSpouseToolStripMenuItem
      // 
      resources.ApplyResources(this.peopleAddSpouseToolStripMenuItem, "peopleAddSpouseToolStripMenuItem");
      this.peopleAddSpouseToolStripMenuItem.Name = "peopleAddSpouseToolStripMenuItem";
      // 
      // peopleAddChildToolStripMenuItem
      // 
      resources.ApplyResources(this.peopleAddChildToolStripMenuItem, "peopleAddChildToolStripMenuItem");
      this.peopleAddChildToolStripMenuItem.Name = "peopleAddChildToolStripMenuItem";
      // 
      // peopleAddUnrelatedPersonToolStripMenuItem
      // 
      resources.ApplyResources(this.peopleAddUnrelatedPersonToolStripMenuItem, "peopleAddUnrelatedPersonToolStripMenuItem");
      this.peopleAddUnrelatedPersonToolStripMenuItem.Name = "peopleAddUnrelatedPersonToolStripMenuItem";
      // 
      // peopleAttachDetachPeopleMenuItem
      // 
      resources.ApplyResources(this.peopleAttachDetachPeopleMenuItem, "peopleAttachDetachPeopleMenuItem");
      this.peopleAttachDetachPeopleMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.peopleAttachFatherMenuItem,
            this.peopleAttachMotherMenuItem,
            this.peopleAttachSpouseMenuItem,
            this.peopleAttachChildMenuItem,
            this.toolStripSeparatorAttachDetach,
            this.peopleDetachPersonMenuItem});
      this.peopleAttachDetachPeopleMenuItem.Name = "peopleAttachDetachPeopleMenuItem";
      // 
      // peopleAttachFatherMenuItem
      // 
      resources.ApplyResources(this.peopleAttachFatherMenuItem, "peopleAttachFatherMenuItem");
      this.peopleAttachFatherMenuItem.Name = "peopleAttachFatherMenuItem";
      // 
      // peopleAttachMotherMenuItem
      // 
      resources.ApplyResources(this.peopleAttachMotherMenuItem, "peopleAttachMotherMenuItem");
      this.peopleAttachMotherMenuItem.Name = "peopleAttachMotherMenuItem";
      // 
      // peopleAttachSpouseMenuItem
      // 
      resources.ApplyResources(this.peopleAttachSpouseMenuItem, "peopleAttachSpouseMenuItem");
      this.peopleAttachSpouseMenuItem.Name = "peopleAttachSpouseMenuItem";
      // 
      // peopleAttachChildMenuItem
      // 
      resources.ApplyResources(this.peopleAttachChildMenuItem, "peopleAttachChildMenuItem");
      this.peopleAttachChildMenuItem.Name = "peopleAttachChildMenuItem";
      // 
      // toolStripSeparatorAttachDetach
      // 
      resources.ApplyResources(this.toolStripSeparatorAttachDetach, "toolStripSeparatorAttachDetach");
      this.toolStripSeparatorAttachDetach.Name = "toolStripSeparatorAttachDetach";
      // 
      // peopleDetachPersonMenuItem
      // 
      resources.ApplyResources(this.peopleDetachPersonMenuItem, "peopleDetachPersonMenuItem");
      this.peopleDetachPersonMenuItem.Name = "peopleDetachPersonMenuItem";
      // 
      // peopleDeletePersonMenuItem
      // 
      resources.ApplyResources(this.peopleDeletePersonMenuItem, "peopleDeletePersonMenuItem");
      this.peopleDeletePersonMenuItem.Name = "peopleDeletePersonMenuItem";
      // 
      // toolStripSeparator7
      // 
      resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
      this.toolStripSeparator7.Name = "toolStripSeparator7";
      // 
      // addBookmarkToolStripMenuItem
      // 
      resources.ApplyResources(this.addBookmarkToolStripMenuItem, "addBookmarkToolStripMenuItem");
      this.addBookmarkToolStripMenuItem.Name = "addBookmarkToolStripMenuItem";
      // 
      // deleteBookmarkToolStripMenuItem
      // 
      resources.ApplyResources(this.deleteBookmarkToolStripMenuItem, "deleteBookmarkToolStripMenuItem");
      this.deleteBookmarkToolStripMenuItem.Name = "deleteBookmarkToolStripMenuItem";
      // 
      // toolStripMenuItem7
      // 
      resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
      this.toolStripMenuItem7.Name = "toolStripMenuItem7";
      // 
      // indexOfIndividualsToolStripMenuItem
      // 
      resources.ApplyResources(this.indexOfIndividualsToolStripMenuItem, "indexOfIndividualsToolStripMenuItem");
      this.indexOfIndividualsToolStripMenuItem.Name = "indexOfIndividualsToolStripMenuItem";
      // 
      // peopleViewHomePersonToolStripMenuItem
      // 
      resources.ApplyResources(this.peopleViewHomePersonToolStripMenuItem, "peopleViewHomePersonToolStripMenuItem");
      this.peopleViewHomePersonToolStripMenuItem.Name = "peopleViewHomePersonToolStripMenuItem";
      // 
      // peopleSetAsHomePersonToolStripMenuItem
      // 
      resources.ApplyResources(this.peopleSetAsHomePersonToolStripMenuItem, "peopleSetAsHomePersonToolStripMenuItem");
      this.peopleSetAsHomePersonToolStripMenuItem.Name = "peopleSetAsHomePersonToolStripMenuItem";
      // 
      // sortRelationshipsToolStripMenuItem
      // 
      resources.ApplyResources(this.sortRelationshipsToolStripMenuItem, "sortRelationshipsToolStripMenuItem");
      this.sortRelationshipsToolStripMenuItem.Name = "sortRelationshipsToolStripMenuItem";
      // 
      // mergeIndividualsToolStripMenuItem
      // 
      resources.ApplyResources(this.mergeIndividualsToolStripMenuItem, "mergeIndividualsToolStripMenuItem");
      this.mergeIndividualsToolStripMenuItem.Name = "mergeIndividualsToolStripMenuItem";
      this.menuMain.ResumeLayout(false);
      this.menuMain.PerformLayout();
    }

    #endregion


    internal System.Windows.Forms.MenuStrip menuMain;
    private System.Windows.Forms.ToolStripMenuItem peopleMenu;
    private System.Windows.Forms.ToolStripMenuItem peopleViewHomePersonToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem menuAddPerson;
    private System.Windows.Forms.ToolStripMenuItem menuAddFather;
    private System.Windows.Forms.ToolStripMenuItem peopleSetAsHomePersonToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem menuDeletePerson;
    private System.Windows.Forms.ToolStripMenuItem menuAddMother;
    private System.Windows.Forms.ToolStripMenuItem menuAddSpouse;
    private System.Windows.Forms.ToolStripMenuItem menuAddChild;
    private System.Windows.Forms.ToolStripMenuItem menuAddUnrelated;
    private System.Windows.Forms.ToolStripMenuItem menuAttachDetach;
    private System.Windows.Forms.ToolStripMenuItem menuAttachFather;
    private System.Windows.Forms.ToolStripMenuItem menuAttachMother;
    private System.Windows.Forms.ToolStripMenuItem menuAttachSpouse;
    private System.Windows.Forms.ToolStripMenuItem menuAttachChild;
    private System.Windows.Forms.ToolStripMenuItem menuDetachPerson;
    private System.Windows.Forms.ToolStripMenuItem menuProfilePicture;
    private System.Windows.Forms.ToolStripMenuItem menuAddNewPicture;
    private System.Windows.Forms.ToolStripMenuItem menuEditProfilePicture;
    private System.Windows.Forms.ToolStripMenuItem menuLinkToExistingPicture;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorProfilePicture1;
    private System.Windows.Forms.ToolStripMenuItem menuViewPicture;
    private System.Windows.Forms.ToolStripMenuItem menuAddBookmark;
    private System.Windows.Forms.ToolStripMenuItem menuDeleteBookmark;
    private System.Windows.Forms.ToolStripMenuItem menuPersonIndex;
    private System.Windows.Forms.ToolStripMenuItem menuRemoveProfilePicture;
    private System.Windows.Forms.ToolStripMenuItem menuGoToHome;
    private System.Windows.Forms.ToolStripMenuItem menuSetAsHome;
    private System.Windows.Forms.ToolStripMenuItem menuSetSpouseOrder;
    private System.Windows.Forms.ToolStripMenuItem menuMergePeople;
    private System.Windows.Forms.ToolStripMenuItem peopleToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem addPersonToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem peopleAddFatherToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem peopleAddMotherToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem peopleAddSpouseToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem peopleAddChildToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem peopleAddUnrelatedPersonToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem peopleAttachDetachPeopleMenuItem;
    private System.Windows.Forms.ToolStripMenuItem peopleAttachFatherMenuItem;
    private System.Windows.Forms.ToolStripMenuItem peopleAttachMotherMenuItem;
    private System.Windows.Forms.ToolStripMenuItem peopleAttachSpouseMenuItem;
    private System.Windows.Forms.ToolStripMenuItem peopleAttachChildMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorAttachDetach;
    private System.Windows.Forms.ToolStripMenuItem peopleDetachPersonMenuItem;
    private System.Windows.Forms.ToolStripMenuItem peopleDeletePersonMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripMenuItem addBookmarkToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem deleteBookmarkToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
    private System.Windows.Forms.ToolStripMenuItem indexOfIndividualsToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem sortRelationshipsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mergeIndividualsToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem menuExportBranch;

  }
}
