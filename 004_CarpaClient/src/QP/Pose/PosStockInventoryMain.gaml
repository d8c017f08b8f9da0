<Form>
  <HiddenField Name="BillMark" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="新增盘点" />
  <Button Name="PassBtn" Text="结转" />
  <Button Name="detailBtn" Text="显示明细" />
</Form>
