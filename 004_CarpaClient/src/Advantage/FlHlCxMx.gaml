<Form xmlns:cc="CarpaClient.Controls">
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid" />
  <DropDownEdit Name="dw" />
  <Button Name="__button1" Text="连查单据" />
</Form>
