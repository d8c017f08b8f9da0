<Form>
  <DropDownEdit Name="singleStock" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
