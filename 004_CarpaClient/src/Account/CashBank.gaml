<Form>
  <HPanel Name="BranchGroup" />
  <Button Name="__button1" Text="doConfirm" />
  <XWGrid Name="CashBankGrid" />
  <Button Name="__button2" Text="历史余额查询" />
  <Button Name="__button3" Text="CompareMonth" />
  <Button Name="__button4" Text="Detail" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <HiddenField Name="period" />
</Form>
