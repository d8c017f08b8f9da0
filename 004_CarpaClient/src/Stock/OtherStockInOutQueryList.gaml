<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sPtype" />
  <DropDownEdit Name="vchCatelog" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="grid">
    <Column DataField="total" />
  </XWGrid>
</Form>
