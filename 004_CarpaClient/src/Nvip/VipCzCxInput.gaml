<Form>
  <SelectorEdit Name="vktypeFullName" />
  <Button Name="__button1" Text="点击后转入充值返现查询页面" />
</Form>
