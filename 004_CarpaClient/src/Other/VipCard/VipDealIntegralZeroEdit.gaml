<Form>
  <HiddenField Name="CardId" />
  <Label Name="Lable" />
  <RadioButtonList Name="DealType" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
  <GraspCancelButton Name="__graspCancelButton1" Text="Stores only doOK = false" />
</Form>
