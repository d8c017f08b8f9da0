<Form>
  <HiddenField Name="VerifyID" />
  <VPanel Name="SelectorList" />
  <VPanel Name="Numberlist" />
  <NumberEdit Name="countname" />
  <NumberEdit Name="pricname" />
  <NumberEdit Name="totalname" />
  <Button Name="btnAdd" Text="保存辅助核算列表" />
</Form>
