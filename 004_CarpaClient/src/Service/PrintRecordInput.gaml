<Form>
  <Button Name="__button1" Text="点确定按钮" />
</Form>
