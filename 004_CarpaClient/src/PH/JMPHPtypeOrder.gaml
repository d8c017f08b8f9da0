<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="jhstartdate" />
  <DateEdit Name="jhenddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <DropDownEdit Name="FilterVCH" />
  <DropDownEdit Name="Filter" />
  <DropDownEdit Name="Opid1" DataField="Opid1" />
  <DropDownEdit Name="Opid3" DataField="Opid3" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid">
    <Column DataField="dhqty" />
    <Column DataField="dhtotal" />
    <Column DataField="wcqty" />
    <Column DataField="wwcqty" />
    <Column DataField="complete" />
    <Column DataField="bdhqty" />
    <Column DataField="bdhtotal" />
    <Column DataField="bwcqty" />
    <Column DataField="bwwcqty" />
    <Column DataField="bcomplete" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="ShowList" />
  <Button Name="__button3" Text="ShowDetail" />
  <Button Name="__button4" Text="ShowBCtypeOrder" />
</Form>
