<Form>
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="userCode" />
  <HiddenField Name="fullName" />
  <HiddenField Name="bTypeLx" DataField="bTypeLx" />
  <HiddenField Name="stypeid" DataField="stypeid" />
  <HiddenField Name="isLine" />
  <Label Name="repName" />
  <HPanel Name="stypePanel" />
  <TextLabel Name="stypename" />
  <XWGrid Name="grid">
    <Column DataField="artotalend" />
    <Column DataField="aptotalend" />
    <Column DataField="ystotalend" />
    <Column DataField="yftotalend" />
  </XWGrid>
  <ReportAction Name="printGrid" />
  <HSpacer Name="printPannel" />
  <Button Name="serachbtn" Text="选择分支机构" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnModify" Text="双击进入期初录入" />
  <Button Name="showLine" Text="进入往来线性表" />
  <Button Name="billtoini" Text="从单据中获取应收/应付期初" />
  <Button Name="acreonliciation" Text="进入往来对账" />
  <Button Name="__button1" Text="进入期初单据" />
</Form>
