<Form>
  <HiddenField Name="oldbilltype" />
  <DateEdit Name="startDate" DataField="startDate" />
  <DateEdit Name="endDate" DataField="endDate" />
  <DropDownEdit Name="orderState" DataField="orderState" />
  <Button Name="btnQuery" Text="doQuery" />
  <XWSelectorEdit Name="stypeFullName" />
  <DateEdit Name="reachDate" DataField="reachDate" />
  <XWSelectorEdit Name="ktypeFullName" />
  <XWSelectorEdit Name="areatypeid" DataField="areatypeid" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <DropDownEdit Name="Currency" />
  <XWSelectorEdit Name="checkeFullName" />
  <TextEdit Name="billcode" DataField="billcode" />
  <XWSelectorEdit Name="ptypeFullName" />
  <TextEdit Name="explain" DataField="explain" />
  <TextEdit Name="comment" DataField="comment" />
  <CheckBox Name="loadcomplete" DataField="loadcomplete" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWGrid Name="gridptype" />
  <Label Name="RedTip" />
  <Button Name="btnShowBill" Text="doShowBill" />
  <Button Name="btnPtypeConfirm" Text="doPtypeConfirm" />
</Form>
