<Form>
  <HiddenField Name="otypeParentId1" />
  <HiddenField Name="otypeParentId2" />
  <HiddenField Name="otypeParentId3" />
  <HiddenField Name="otypeParentId4" />
  <HiddenField Name="otypeParentId5" />
  <HiddenField Name="otypeParentId6" />
  <HiddenField Name="otypeParentId7" />
  <HiddenField Name="otypeParentId8" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="mKtype" />
  <XWSelectorEdit Name="mPtype" />
  <DropDownEdit Name="priceType" />
  <XWSelectorEdit Name="sOtype1" />
  <XWSelectorEdit Name="sOtype2" />
  <XWSelectorEdit Name="sOtype3" />
  <CheckBox Name="ContainStop" />
  <XWSelectorEdit Name="sOtype4" />
  <XWSelectorEdit Name="sOtype5" />
  <XWSelectorEdit Name="sOtype6" />
  <CheckBox Name="Showzero" />
  <XWSelectorEdit Name="sOtype7" />
  <XWSelectorEdit Name="sOtype8" />
  <TextEdit Name="EntryCode" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="grid" />
  <Button Name="btnPtypeDetail" Text="GoodsDetail" />
  <Button Name="btnGoodsFenBu" Text="GoodsDst" />
  <Button Name="__button2" Text="Detail" />
  <Button Name="btnTuBiaoFenXi" Text="GraphAnalyse" />
  <Button Name="__button3" Text="ShowImage" />
  <Button Name="__button4" Text="doHistoryGoods" />
</Form>
