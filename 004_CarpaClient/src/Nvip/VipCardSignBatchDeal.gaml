<Form>
  <HiddenField Name="ntype" />
  <DropDownEdit Name="lx" />
  <DropDownEdit Name="zt" />
  <Button Name="__button1" Text="会员卡批量启停前提示" />
  <Button Name="__button2" Text="批量启停会员卡" />
</Form>
