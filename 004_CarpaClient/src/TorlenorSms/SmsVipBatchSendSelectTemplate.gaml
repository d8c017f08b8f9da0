<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="returnData" />
  <cc:RFGrid Name="grid" />
  <Button Name="__button1" Text="The selected row is placed in the form's returnData field for the caller" />
  <HSpacer Name="printPannel" />
</Form>
