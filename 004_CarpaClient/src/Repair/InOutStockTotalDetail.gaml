<Form xmlns:cc="CarpaClient.Controls">
  <HPanel Name="HPanel" />
  <cc:RFGrid Name="grid" />
  <Button Name="__button1" Text="doSort" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
