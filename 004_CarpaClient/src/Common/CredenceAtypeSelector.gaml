<Form>
  <HiddenField Name="BTypeLx" />
  <HiddenField Name="Mbty" />
  <HiddenField Name="Mbty2" />
  <HiddenField Name="mAty" />
  <HiddenField Name="mSty" />
  <HiddenField Name="IfBtypeAll" />
  <HiddenField Name="KbtypeLimit" />
  <HiddenField Name="GbtypeLimit" />
  <PageControl Name="PageControl" />
  <TabPage Name="AtypePage" />
  <TextEdit Name="Crefilter" />
  <Button Name="__button1" Text="过滤账户科目列表" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="CrePre" />
  <HSpacer Name="CreSpacer" />
  <XWNextLayerButton Name="CreNext" />
  <Button Name="btnAddNew" Text="doAddAtype" />
  <Button Name="__button2" Text="doBtnSelectClick" />
  <TabPage Name="BtypePage" />
  <TextEdit Name="bfilter" />
  <Button Name="__button3" Text="dobFilter" />
  <XWGrid Name="btypegrid">
    <MultiSelectColumn Name="__卍btypegrid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrevLayerButton Name="Pre" />
  <XWNextLayerButton Name="Next" />
  <Button Name="addBtype" Text="doAddBtype" />
  <Button Name="__button4" Text="doBtypeBtnSelectClick" />
  <TabPage Name="StypePage" />
  <TextEdit Name="sfilter" />
  <Button Name="__button5" Text="dosFilter" />
  <XWGrid Name="stypegrid">
    <MultiSelectColumn Name="__卍stypegrid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrevLayerButton Name="stypePre" />
  <XWNextLayerButton Name="stypeNext" />
  <Button Name="__button6" Text="doStypeBtnSelectClick" />
</Form>
