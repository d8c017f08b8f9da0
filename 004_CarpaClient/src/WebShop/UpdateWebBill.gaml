<Form>
  <VPanel Name="Vp1" />
  <HiddenField Name="hidType" />
  <DropDownEdit Name="ddlShopName" />
  <DropDownEdit Name="ddlStatus" />
  <DateEdit Name="datetime_s" />
  <DateEdit Name="datetime_e" />
  <Button Name="__button1" Text="btnDownLoad_Click" />
  <Button Name="btnDownLoadFreight" Text="btnDownLoadFreight_Click" />
  <MemoEdit Name="MeditDownInfo" />
  <VPanel Name="Vp2" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
  </XWGrid>
  <Button Name="btnSaveDown" Text="btnSaveDown_Click" />
  <Button Name="__button2" Text="btnClose_Click" />
</Form>
