<Form>
  <DropDownEdit Name="company" />
  <Button Name="__button1" Text="保存" />
</Form>
