<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="商品信息下载" />
  <Button Name="btnSave" Text="保存" />
</Form>
