<Form>
  <TabPage Name="tpSysConfig" />
  <VPanel Name="QtyConfig" />
  <HPanel Name="BranchGroup" />
  <CheckBox Name="MoreUnallowedSave" Text="单据配置参数" />
  <CheckBox Name="LessUnallowedSave" Text="单据配置参数" />
  <VSpacer Name="s2" />
  <RadioButtonList Name="rdoList" />
  <CheckBox Name="cboNullSizePrint" Text='Saves a print or price checkbox as "1" or "0" for the business area' />
  <CheckBox Name="cboCanPrintAfterPost" Text='Saves a print or price checkbox as "1" or "0" for the business area' DataField="cboCanPrintAfterPost" />
  <CheckBox Name="cboCanPrintAfterSave" Text='Saves a print or price checkbox as "1" or "0" for the business area' DataField="cboCanPrintAfterSave" />
  <CheckBox Name="cboQuickPrint" Text='Saves a print or price checkbox as "1" or "0" for the business area' />
  <CheckBox Name="cboPrintAfterPost" Text='Saves a print or price checkbox as "1" or "0" for the business area' />
  <HPanel Name="hpPriceTrack" />
  <CheckBox Name="cboPriceTrack" Text='Saves a print or price checkbox as "1" or "0" for the business area' />
  <CheckBox Name="cboPriceTrackByBranch" Text='Saves a print or price checkbox as "1" or "0" for the business area' />
  <CheckBox Name="cboGZSDJRQBXYDQRQXT" Text='Saves a print or price checkbox as "1" or "0" for the business area' />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
