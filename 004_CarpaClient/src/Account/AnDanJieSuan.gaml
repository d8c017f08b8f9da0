<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sVtype" />
  <HPanel Name="BranchGroup" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="Employee" />
  <CheckBox Name="DisplayUnfinished" />
  <Button Name="__button1" Text="当点显示数据时的事件" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="打开当前单据" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
