<Form>
  <HiddenField Name="mode" DataField="mode" />
  <XWSelectorEdit Name="sPtype" />
  <Button Name="__button1" Text="Reloads the product grid using the whole form state as the query condition" />
  <XWGrid Name="fdbgrid" />
  <XWGrid Name="pricegrid" />
  <Button Name="btnModifyPrice" Text="The modal page receives the product id" />
  <Button Name="btnPrice" Text="Same flow as doModifyPrice" />
  <Button Name="btnHistory" Text="History needs only the product identity" />
</Form>
