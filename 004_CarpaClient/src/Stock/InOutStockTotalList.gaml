<Form>
  <HiddenField Name="showptypeinfo" DataField="showptypeinfo" />
  <HiddenField Name="showsumInfo" />
  <TextLabel Name="startTime" />
  <TextLabel Name="endTime" />
  <TextLabel Name="kfullname" DataField="kfullname" />
  <TextLabel Name="SelectPtype" />
  <TextLabel Name="efullname" DataField="efullname" />
  <TextLabel Name="costHint" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="zengsongqty1" />
    <Column DataField="zengsongtotal" />
    <Column DataField="huozengqty1" />
    <Column DataField="huozengtotal" />
    <Column DataField="wxdcqty1" />
    <Column DataField="wxdctotal" />
    <Column DataField="wxdrqty1" />
    <Column DataField="wxdrtotal" />
    <Column DataField="zjghqty1" />
    <Column DataField="zjghtotal" />
    <Column DataField="wxdqty1" />
    <Column DataField="wxdtotal" />
    <Column DataField="smwxdqty1" />
    <Column DataField="smwxdtotal" />
    <Column DataField="inneroutqty1" />
    <Column DataField="innerouttotal" />
    <Column DataField="innerinqty1" />
    <Column DataField="innerintotal" />
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="创建查询条件显示方法" />
  <Button Name="__button2" Text="doQuery" />
  <Button Name="__button3" Text="显示配置" />
  <Button Name="__button4" Text="doShowDetail" />
</Form>
