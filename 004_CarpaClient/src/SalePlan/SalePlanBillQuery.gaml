<Form>
  <HPanel Name="SalePlanQueryTitle" />
  <Label Name="QueryTitle" />
  <DateEdit Name="nBillStartDate" />
  <DateEdit Name="nBillEndDate" />
  <DropDownEdit Name="nBillState" />
  <XWSelectorEdit Name="nAduitor" />
  <DropDownEdit Name="nSalePlanId" />
  <XWSelectorEdit Name="nMaker" />
  <XWSelectorEdit Name="nBillMaker" />
  <Button Name="__button1" Text="doSearch" />
  <XWGrid Name="Grid" />
  <Button Name="__button2" Text="doEdit" />
  <Button Name="__button3" Text="Deletes a bill" />
  <Button Name="__button4" Text="Approval moves a draft bill to Commit" />
  <Button Name="__button5" Text="doChangeAduit" />
  <Button Name="__button6" Text="Stopping a bill is only allowed for a committed plan that is running today" />
  <Button Name="__button7" Text="Only bills in the End state can be resumed" />
</Form>
