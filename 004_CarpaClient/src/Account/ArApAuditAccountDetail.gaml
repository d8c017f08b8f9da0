<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doSearch" />
  <Button Name="BillTotal" Text="doBillTotal" />
  <Button Name="PtypeDetail" Text="doPtypeDetail" />
  <Button Name="AccountDetail" Text="doAccountDetail" />
  <Button Name="__button2" Text="doBill" />
  <Button Name="HiddenReconciliation" Text="DoReconciliation" />
  <Button Name="ShowReconciliation" Text="DoReconciliation" />
</Form>
