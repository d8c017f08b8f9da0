<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <CheckBox Name="RetailOrCost" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="mKtype" />
  <XWSelectorEdit Name="sPtype" />
  <Button Name="__button1" Text="ShowData" />
  <HiddenField Name="ReplaceText" />
  <XWGrid Name="grid">
    <Column DataField="SQJE" />
    <Column DataField="JHJE" />
    <Column DataField="XSTHJE" />
    <Column DataField="SCRKJE" />
    <Column DataField="BYJE" />
    <Column DataField="HZJE" />
    <Column DataField="TJDBRKJE" />
    <Column DataField="BJDBRKJE" />
    <Column DataField="XSHHRKJE" />
    <Column DataField="CBTZRKJE" />
    <Column DataField="LSTHJE" />
    <Column DataField="ZYDPHRKJE" />
    <Column DataField="ZYDTHRKJE" />
    <Column DataField="JMDPHTHJE" />
    <Column DataField="CETZRKJE" />
    <Column DataField="RKHJJE" />
    <Column DataField="XSJE" />
    <Column DataField="JHTHJE" />
    <Column DataField="SCCKJE" />
    <Column DataField="ZSJE" />
    <Column DataField="TJDBCKJE" />
    <Column DataField="BSJE" />
    <Column DataField="BJDBCKJE" />
    <Column DataField="XSHHCKJE" />
    <Column DataField="CBTZCKJE" />
    <Column DataField="LSJE" />
    <Column DataField="ZYDPHCKJE" />
    <Column DataField="ZYDTHCKJE" />
    <Column DataField="JMDPHJE" />
    <Column DataField="CETZCKJE" />
    <Column DataField="CKHJJE" />
    <Column DataField="CBJJ" />
    <Column DataField="BQJE" />
    <Column DataField="QTCKJE" />
    <Column DataField="QTRKJE" />
  </XWGrid>
  <Button Name="__button2" Text="DetailAccount" />
  <Button Name="__button3" Text="SingleDetail" />
  <Button Name="__button4" Text="TruncateData" />
</Form>
