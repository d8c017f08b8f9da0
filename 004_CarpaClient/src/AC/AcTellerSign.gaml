<Form>
  <HiddenField Name="queryconditions" DataField="queryconditions" />
  <XWGrid Name="grid">
    <Column DataField="selected" />
  </XWGrid>
  <Button Name="btnCheckCk" Text="doCheckCk" />
  <Button Name="__button1" Text="doGridRefresh" />
  <Button Name="sign" Text="Sign" />
  <Button Name="cancelsign" Text="CancelSign" />
  <Button Name="batchsign" Text="BatchSign" />
  <Button Name="loadvoucher" Text="doShowBill" />
</Form>
