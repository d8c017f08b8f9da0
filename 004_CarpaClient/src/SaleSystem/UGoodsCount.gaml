<Form>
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
  <DropDownEdit Name="iPriceType" />
  <Button Name="__button1" Text="Both dates must be set and the start must not be after the end before the grid is" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="ShowList" />
  <Button Name="__button3" Text="ShowDetail" />
</Form>
