<Form>
  <HiddenField Name="nids" />
  <HiddenField Name="fullname" DataField="fullname" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="双击选择核算项目" />
</Form>
