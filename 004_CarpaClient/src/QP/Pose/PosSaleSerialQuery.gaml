<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <DropDownEdit Name="DrpSaleType" />
  <XWSelectorEdit Name="ptypeFullName" />
  <DropDownEdit Name="DrpBillType" />
  <XWSelectorEdit Name="ecashtypeFullName" />
  <XWSelectorEdit Name="esaletypeFullName" />
  <Button Name="__button1" Text="确定" />
</Form>
