<Form>
  <TextEdit Name="username" DataField="username" />
  <TextEdit Name="orderid" />
  <TextEdit Name="comment" />
  <XWGrid Name="diydetailgrid" />
  <Label Name="counttotal" />
  <Label Name="pricetotal" />
</Form>
