<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch1" />
  <XWSelectorEdit Name="sKtype1" />
  <DropDownEdit Name="phid" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="Branch2" />
  <XWSelectorEdit Name="sKtype2" />
  <DropDownEdit Name="price" />
  <Button Name="__button1" Text="Both dates must be set and the start must not be after the end before the grid is" />
  <XWGrid Name="grid">
    <Column DataField="total1" />
    <Column DataField="total2" />
    <Column DataField="total3" />
    <Column DataField="qty1" />
  </XWGrid>
</Form>
