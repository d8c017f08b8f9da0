<Form>
  <Label Name="lableTitle" />
  <DropDownEdit Name="priceSettings" />
  <DropDownEdit Name="prickle" />
  <XWSelectorEdit Name="storage" />
  <Button Name="__button1" Text="保存设置后关闭页面" />
  <Label Name="labTips" />
</Form>
