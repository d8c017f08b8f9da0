<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sPtype" />
  <CheckBox Name="DisplayStoped" />
  <Button Name="__button1" Text="统计" />
  <XWGrid Name="QryPurchasePriceWaveGrid" />
</Form>
