<Form>
  <Label Name="PageTitle" />
  <XWGrid Name="KWTypeGrid">
    <Column DataField="kwusercode" />
    <Column DataField="kwfullname" />
    <Column DataField="slusercode" />
    <Column DataField="slfullname" />
  </XWGrid>
  <GraspButton Name="BtnAuxiliaryQty" Text="DoAuxiliaryQty" />
  <GraspButton Name="BtnOK" Text="保存" />
  <GraspCancelButton Name="BtnCancel" />
</Form>
