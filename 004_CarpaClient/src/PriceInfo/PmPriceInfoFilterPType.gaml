<Form>
  <HiddenField Name="mptypeid" />
  <HiddenField Name="hptypeid" />
  <XWSelectorEdit Name="ptypeFullName" />
  <Button Name="__button1" Text="商品选择确认" />
</Form>
