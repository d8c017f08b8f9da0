<Form>
  <Button Name="__button1" Text="确定" />
</Form>
