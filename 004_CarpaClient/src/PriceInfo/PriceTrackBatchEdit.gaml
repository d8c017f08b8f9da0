<Form>
  <DropDownEdit Name="PriceType" />
  <DropDownEdit Name="r1" DataField="r1" />
  <DropDownEdit Name="l1" DataField="l1" />
  <NumberEdit Name="y1" DataField="y1" />
  <DropDownEdit Name="Rule" />
  <Label Name="labpricetrack" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
