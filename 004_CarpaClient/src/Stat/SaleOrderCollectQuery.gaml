<Form>
  <Label Name="lblTitle" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="pricew" />
    <Column DataField="total" />
    <Column DataField="taxtotal" />
    <Column DataField="reachpricpe" />
    <Column DataField="reachtotal" />
    <Column DataField="reachtaxtotal" />
    <Column DataField="notpriced" />
    <Column DataField="nottotal" />
    <Column DataField="nottaxtotal" />
    <Column DataField="orderpricet" />
    <Column DataField="ordertotal" />
    <Column DataField="ordertaxtotal" />
    <Column DataField="overproice" />
    <Column DataField="overtotal" />
    <Column DataField="overtaxtotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="录入订单" />
  <Button Name="btnShowDetail" Text="显示明细" />
</Form>
