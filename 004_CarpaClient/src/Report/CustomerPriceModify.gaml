<Form>
  <NumberEdit Name="Costprice" />
  <NumberEdit Name="Saleprice" />
  <NumberEdit Name="Buydiscount" />
  <NumberEdit Name="Salediscount" />
  <GraspButton Name="Confirm" Text="DoConfirm" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
</Form>
