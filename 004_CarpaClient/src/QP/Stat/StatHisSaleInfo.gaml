<Form>
  <HiddenField Name="btypeid" DataField="btypeid" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWSelectorEdit Name="stypeFullName" />
  <CheckBox Name="chk" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
    <Column DataField="price" />
  </XWGrid>
  <Button Name="__button2" Text="doShowBill" />
</Form>
