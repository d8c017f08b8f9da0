<Form>
  <DropDownEdit Name="PassType" />
  <Button Name="__button1" Text="确定按钮" />
</Form>
