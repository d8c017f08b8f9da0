<Form>
  <HiddenField Name="IfAverageCostPrice" />
  <CheckBox Name="ClearInit" />
  <CheckBox Name="ClearDraft" />
  <CheckBox Name="ClearRecPrice" />
  <CheckBox Name="ClearRecSalePrice" />
  <CheckBox Name="chkstyperecbuyprice" DataField="chkstyperecbuyprice" />
  <CheckBox Name="chkstyperecsaleprice" DataField="chkstyperecsaleprice" />
  <CheckBox Name="ClearPriceTrack" />
  <CheckBox Name="chkstypepricetrack" DataField="chkstypepricetrack" />
  <CheckBox Name="ClearEventLog" />
  <CheckBox Name="ClearMessage" />
  <CheckBox Name="ClearPosData" />
  <CheckBox Name="clearauditflow" DataField="clearauditflow" />
  <CheckBox Name="clearStopOrder" />
  <CheckBox Name="clearCompleteOrder" />
  <CheckBox Name="clearAllOrder" />
  <CheckBox Name="clearCompleteAllotApply" />
  <CheckBox Name="clearNoCompleteAllotApply" />
  <Button Name="rebuild" Text='处理 “系统重建" 的单击事件' />
</Form>
