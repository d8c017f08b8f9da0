<Form xmlns:cc="CarpaClient.Controls">
  <cc:RFGrid Name="grid" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
