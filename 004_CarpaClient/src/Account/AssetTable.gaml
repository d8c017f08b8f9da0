<Form>
  <HPanel Name="BranchGroup" />
  <Button Name="__button1" Text="doConfirm" />
  <XWGrid Name="AssetGrid" />
  <Button Name="__button2" Text="查看历史" />
  <Button Name="__button3" Text="Detail" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <HiddenField Name="fbtPeriod" DataField="fbtPeriod" />
</Form>
