<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="cxtype" />
  <Label Name="repname" />
  <cc:RFGrid Name="grid" />
  <ReportAction Name="printGrid" />
  <Button Name="btnInput" Text="直接录入" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
