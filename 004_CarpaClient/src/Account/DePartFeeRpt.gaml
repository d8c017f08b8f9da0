<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="BranchGroup" />
  <XWSelectorEdit Name="Dtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Atype" />
  <Button Name="__button1" Text="展示数据" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="显示费用详细" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <EditControl Name="BranchType" DataField="BranchType" />
</Form>
