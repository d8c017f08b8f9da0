<Form>
  <Hotkey Name="__hotkey1" />
  <Label Name="UserName" DataField="UserName" />
  <ButtonEdit Name="Located" />
  <XWGrid Name="GridEmploye">
    <Column DataField="sysflagstr" />
    <Column DataField="posflagstr" />
  </XWGrid>
  <PageControl Name="LimitClass" />
  <TabPage Name="BillTabPage" />
  <ListBox Name="BillListBox" />
  <XWGrid Name="BillGrid">
    <LimitColumn DataField="billtype" />
    <LimitColumn DataField="view" />
    <LimitColumn DataField="input" />
    <LimitColumn DataField="post" />
    <LimitColumn DataField="print" />
  </XWGrid>
  <TabPage Name="ReportTabPage" />
  <ListBox Name="RepListBox" />
  <XWGrid Name="ReportGrid">
    <LimitColumn DataField="billtype" />
    <LimitColumn DataField="view" />
    <LimitColumn DataField="input" />
  </XWGrid>
  <TabPage Name="OtherTabPage" />
  <ListBox Name="OtherListBox" />
  <XWGrid Name="OtherGrid">
    <LimitColumn DataField="billtype" />
    <LimitColumn DataField="view" />
    <LimitColumn DataField="input" />
    <LimitColumn DataField="post" />
    <LimitColumn DataField="print" />
  </XWGrid>
  <TabPage Name="FinanceTabPage" />
  <ListBox Name="FinanceListBox" />
  <XWGrid Name="FinanceGrid">
    <LimitColumn DataField="billtype" />
    <LimitColumn DataField="view" />
    <LimitColumn DataField="input" />
    <LimitColumn DataField="post" />
  </XWGrid>
  <GraspButton Name="Add" Text="The picker lists employees that are not yet operators" />
  <GraspButton Name="Delete" Text="Deletes the selected operator with nWork 4" />
  <GraspButton Name="Password" Text="DoPasswordClick" />
  <GraspButton Name="Rename" Text="The Ok handler is attached after ExecuteModal returns" />
  <GraspButton Name="Copy" Text="DoCopyClick" />
  <GraspButton Name="btnRENRILOR" Text="连锁店权限" />
  <GraspButton Name="LoginLimit" Text="DoLoginLimit" />
  <GraspButton Name="btnBDYS" Text='btnBDYS.Tag holds 0 for "bind" and 1 for "unbind"' />
  <GraspButton Name="__graspButton1" Text="DoHelp" />
</Form>
