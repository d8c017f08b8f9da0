<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="mKtype" />
  <CheckBox Name="ContainStop" />
  <CheckBox Name="Showzero" />
  <XWSelectorEdit Name="mPtype" />
  <DropDownEdit Name="priceType" />
  <TextEdit Name="EntryCode" />
  <Button Name="__button1" Text="显示" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="实时库存" />
  <Button Name="__button3" Text="汇总明细" />
  <Button Name="btnGoodsFenBu" Text="商品分布 dst" />
  <Button Name="btnPtypeDetail" Text="商品明细" />
  <Button Name="__button4" Text="出入库明细" />
  <Button Name="__button5" Text="doHistoryGoods" />
</Form>
