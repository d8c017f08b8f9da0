<Form>
  <DropDownEdit Name="datetype" />
  <DateEdit Name="startdate" />
  <TimeEdit Name="starttime" />
  <DateEdit Name="enddate" />
  <TimeEdit Name="endtime" />
  <CheckBox Name="uploadcount" Text="doUploadVisible" DataField="uploadcount" />
  <DropDownEdit Name="Eshop" />
  <DropDownEdit Name="OrderType" />
  <DropDownEdit Name="FilterType" />
  <TextEdit Name="pname" />
  <TextEdit Name="orderno" />
  <Button Name="__button1" Text="加载订单" />
  <HiddenField Name="up1" />
  <HiddenField Name="up2" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
  </XWGrid>
  <XWGrid Name="gridFreight" />
  <Button Name="btnPre" Text="doPre" />
  <Button Name="__button2" Text="生成单据" />
  <Button Name="__button3" Text="ItemConfigure" />
  <Button Name="btnNext" Text="doNext" />
</Form>
