<Form>
  <HiddenField Name="otypeParentId1" />
  <HiddenField Name="otypeParentId2" />
  <HiddenField Name="otypeParentId3" />
  <HiddenField Name="otypeParentId4" />
  <HiddenField Name="type1" />
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdatename" />
  <DateEdit Name="enddatename" />
  <XWSelectorEdit Name="sBtype" />
  <Button Name="__button1" Text="统计" />
  <XWGrid Name="grid" />
  <Button Name="btnYear" Text="按年统计" />
  <Button Name="btnMonth" Text="按月统计" />
  <Button Name="btnDay" Text="按日统计" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
