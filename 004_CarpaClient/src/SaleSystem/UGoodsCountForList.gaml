<Form>
  <HiddenField Name="otypeParentId1" />
  <HiddenField Name="otypeParentId2" />
  <HiddenField Name="otypeParentId3" />
  <HiddenField Name="otypeParentId4" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Dtype" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <XWSelectorEdit Name="sOtype1" />
  <XWSelectorEdit Name="sOtype2" />
  <XWSelectorEdit Name="sOtype3" />
  <XWSelectorEdit Name="sOtype4" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <Button Name="btnPic" Text="doShowPic" />
</Form>
