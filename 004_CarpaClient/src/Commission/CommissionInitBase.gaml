<Form>
  <HiddenField Name="parid" />
  <HiddenField Name="usercode" />
  <HiddenField Name="fullname" DataField="fullname" />
  <HiddenField Name="type" DataField="type" />
  <HiddenField Name="bTypeLx" />
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HiddenField Name="showZero" />
  <HiddenField Name="inicanmodify" />
  <HiddenField Name="editStartEnabled" />
  <HiddenField Name="importHidden" />
  <Label Name="commissionLabel" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <XWSelectorEdit Name="btypeid" DataField="btypeid" />
  <Button Name="btnOk" Text="确定" />
  <XWGrid Name="grid" />
  <ReportAction Name="btnReportName" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnShowZero" Text="显示/不显示数量为零的商品" />
  <Button Name="btnSerialDist" Text="选中商品的序列号分布" />
  <Button Name="btnPDistOne" Text="选中商品的代销商品分布" />
  <Button Name="btnPDistAll" Text="全部商品的代销商品分布" />
  <Button Name="__button1" Text="双击或修改" />
  <Button Name="btnEditSerial" Text="选中商品的期初序列号" />
  <Button Name="__button2" Text="按编号、名称范围查询" />
  <Button Name="__button3" Text="提示" />
  <Button Name="btnInitImport" Text="导入期初" />
  <Button Name="btnCheckSerial" Text="期初序列号检查" />
  <Button Name="btnClearInit" Text="清除期初" />
</Form>
