<Form>
  <HPanel Name="BranchGroup" />
  <XWSelectorEdit Name="sOtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="vipcardno" />
  <Button Name="btnLoad" Text="btnLoadClick" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <EditControl Name="BranchType" DataField="BranchType" />
</Form>
