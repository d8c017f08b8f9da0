<Form>
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <XWSelectorEdit Name="BTypeid" />
  <XWSelectorEdit Name="ETypeid" />
  <XWSelectorEdit Name="DTypeid" />
  <SelectorEdit Name="BillType" />
  <XWSelectorEdit Name="ATypeid" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
