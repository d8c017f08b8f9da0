<Form>
  <HiddenField Name="showsumInfo" />
  <HPanel Name="HPanel" />
  <TextLabel Name="startTime" />
  <TextLabel Name="endTime" />
  <TextLabel Name="kfullname" DataField="kfullname" />
  <TextLabel Name="SelectPtype" />
  <TextLabel Name="efullname" DataField="efullname" />
  <TextLabel Name="costHit" />
  <DropDownEdit Name="unit" DataField="unit" />
  <XWGrid Name="grid">
    <Column DataField="zengsongqty1" />
    <Column DataField="zengsongtotal" />
    <Column DataField="huozengqty1" />
    <Column DataField="huozengtotal" />
    <Column DataField="innerinqty1" />
    <Column DataField="innerintotal" />
    <Column DataField="inneroutqty1" />
    <Column DataField="innerouttotal" />
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="数据刷新" />
  <Button Name="__button2" Text="过滤" />
  <Button Name="__button3" Text="配置" />
  <Button Name="__button4" Text="明细查看" />
</Form>
