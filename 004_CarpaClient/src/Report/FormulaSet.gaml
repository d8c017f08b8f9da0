<Form>
  <Label Name="LabTitle" />
  <VPanel Name="Groups" />
  <HPanel Name="Panel1" />
  <Label Name="Lable1" />
  <DropDownEdit Name="Price1" DataField="Price1" />
  <DropDownEdit Name="Operator1" />
  <NumberEdit Name="Number1" DataField="Number1" />
  <VBlock Name="VBlock1" />
  <HPanel Name="Panel2" />
  <Label Name="Lable2" />
  <DropDownEdit Name="Price2" DataField="Price2" />
  <DropDownEdit Name="Operator2" />
  <NumberEdit Name="Number2" DataField="Number2" />
  <VBlock Name="VBlock2" />
  <HPanel Name="Panel3" />
  <Label Name="Lable3" />
  <DropDownEdit Name="Price3" DataField="Price3" />
  <DropDownEdit Name="Operator3" />
  <NumberEdit Name="Number3" />
  <VBlock Name="VBlock3" />
  <HPanel Name="Panel4" />
  <Label Name="Lable4" />
  <DropDownEdit Name="Price4" DataField="Price4" />
  <DropDownEdit Name="Operator4" />
  <NumberEdit Name="Number4" />
  <VBlock Name="VBlock4" />
  <HPanel Name="Panel5" />
  <Label Name="Lable5" />
  <DropDownEdit Name="Price5" DataField="Price5" />
  <DropDownEdit Name="Operator5" />
  <NumberEdit Name="Number5" DataField="Number5" />
  <VBlock Name="VBlock5" />
  <HPanel Name="Panel6" />
  <Label Name="Lable6" />
  <DropDownEdit Name="Price6" DataField="Price6" />
  <DropDownEdit Name="Operator6" />
  <NumberEdit Name="Number6" DataField="Number6" />
  <Label Name="Message" />
  <GraspButton Name="Confirm" Text="DoConfirm" />
</Form>
