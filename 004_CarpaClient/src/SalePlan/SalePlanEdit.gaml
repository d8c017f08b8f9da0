<Form>
  <TextEdit Name="nSalePlanName" />
  <DateEdit Name="nSalePlanBeginDate" />
  <DateEdit Name="nSalePlanEndDate" />
  <MemoEdit Name="nComment" />
  <Button Name="__button1" Text="'SavePlanButton'按钮的Click事件实现" />
</Form>
