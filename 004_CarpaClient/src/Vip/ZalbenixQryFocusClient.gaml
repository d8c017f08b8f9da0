<Form>
  <HPanel Name="BranchGroup" />
  <XWSelectorEdit Name="sOtype" />
  <XWSelectorEdit Name="vipcardno" />
  <Button Name="btnLoad" Text="btnLoadClick" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="ShowList" />
  <Button Name="__button3" Text="ShowDetail" />
  <Button Name="__button4" Text="ShowBillDetail" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <EditControl Name="BranchType" DataField="BranchType" />
</Form>
