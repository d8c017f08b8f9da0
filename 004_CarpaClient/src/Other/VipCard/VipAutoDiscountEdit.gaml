<Form>
  <HiddenField Name="AutoID" />
  <HiddenField Name="PageStatus" DataField="PageStatus" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <DropDownEdit Name="VipCardType" />
  <NumberEdit Name="DiscountBegin" />
  <NumberEdit Name="DiscountEnd" DataField="DiscountEnd" />
  <NumberEdit Name="DiscountRate" DataField="DiscountRate" />
  <MemoEdit Name="Comment" />
  <GraspButton Name="__graspButton1" Text="保存" />
  <GraspCancelButton Name="__graspCancelButton1" Text="DoCancle" />
</Form>
