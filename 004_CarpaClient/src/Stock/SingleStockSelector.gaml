<Form>
  <HiddenField Name="ktypename" />
  <HiddenField Name="ktypeid" />
  <HiddenField Name="mutistock" />
  <DropDownEdit Name="singleStock" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
