<Form>
  <DropDownEdit Name="statusname" />
  <Button Name="__button1" Text="查询" />
</Form>
